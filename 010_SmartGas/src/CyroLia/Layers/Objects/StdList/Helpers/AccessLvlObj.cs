/*
 * Pairs a permission's id and read and write levels, held by the PermissionObj base, with a name,
 * a description and a checked flag that notifies bound listeners on change.
 */
using System;
using System.ComponentModel;

namespace SmartGas.Layers.Objects.StdList.Helpers
{
	public class AccessLvlObj : PermissionObj,INotifyPropertyChanged
	{
		private bool m_IsChecked;
		public bool IsChecked
		{
			get { return m_IsChecked; }
			// Raises PropertyChanged on every assignment, even when the value is the same.
			set { m_IsChecked = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsChecked"));
			}
		}
		public string Name { get; set; }
		public string Description { get; set; }

		public AccessLvlObj(bool isChecked, string name, string description, UInt16 id, byte readLvl, byte writeLvl) : base(id, readLvl, writeLvl)
		{
			// No handler can be attached yet during construction, so this raises nothing.
			IsChecked = isChecked;
			Name = name;
			Description = description;
		}

		/// <summary>
		/// Leaves every member at its default and relies on a parameterless PermissionObj
		/// constructor.
		/// </summary>
		public AccessLvlObj()
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
