/*
 * Builds a tabbed host for helper tools by scanning this assembly with reflection. Each type
 * marked with SmartGasHelperModuleAttribute gets a new instance docked in its own tab. The tabs
 * are ordered by the attribute's Position. Init later passes a SmartGasBase to each tab control
 * that implements ISGHelperModule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmartGas;
using SmartGas.WinForms;
using SmartGas.WinForms.Helpers;
using SmartGasMaster;

namespace SmartGasObjCreator
{
	[SmartGasMainModule(typeof(SmartGas.WinForms.Properties.Resources), "Dodatkowe", null, true, "Narzędzia", "ModułNarzędziPomocniczych", 140, false, "", ImageKey = "ID_13")]
	public class SmartGasHelpersUC : UserControl
	{
		IContainer components;
		TabControl tabControl1;

		public SmartGasHelpersUC()
		{
			InitializeComponent();

			//dodajemy helpersy do tabow
			var helperZakList = new List<TabPage>();
			var asm = Assembly.GetExecutingAssembly();
			foreach (var t in asm.GetTypes())
			{
				// Inherited attributes are included, but the query below keeps only an exact
				// SmartGasHelperModuleAttribute, so subclasses of the attribute do not create
				// tabs.
				var cas = t.GetCustomAttributes(typeof(SmartGasHelperModuleAttribute), true);
				if (cas != null && cas.Length > 0)
				{
					var st = (from cust in cas
							  where cust.GetType() == typeof(SmartGasHelperModuleAttribute)
							  select cust).FirstOrDefault() as SmartGasHelperModuleAttribute;
					if (st != null)
					{
						var tabPage = new TabPage();
						tabPage.Text = st.Name;
						// Tag holds the Position so the sort below can order the pages.
						tabPage.Tag = st.Position;
						tabPage.ToolTipText = st.Description;
						// Marked types need a parameterless constructor and must be UserControls
						// to be hosted here.
						var uc = Activator.CreateInstance(t) as UserControl;
						uc.Dock = DockStyle.Fill;
						uc.AutoScroll = true;
						uc.Margin = new Padding { All = 5, Bottom = 10 };
						tabPage.Controls.Add(uc);
						helperZakList.Add(tabPage);
					}
				}
			}
			if (helperZakList.Count > 0)
			{
				// Sorts ascending by Position: a module at 50, such as PacketDecoderUC, comes
				// before one at 100.
				helperZakList.Sort((w1, w2) => Convert.ToInt32(w1.Tag).CompareTo(Convert.ToInt32(w2.Tag)));
				tabControl1.TabPages.AddRange(helperZakList.ToArray());
			}
		}

		public void Init(SmartGasBase sb)
		{
			SetObjSet(sb);
		}



		void SetObjSet(SmartGasBase ds)
		{
			foreach (TabPage t in tabControl1.TabPages)
			{
				// Controls[0] is the module instance added to each page in the constructor.
				var helper = t.Controls[0] as ISGHelperModule;
				if (helper != null)
					helper.InitWithServices(ds);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			tabControl1 = new TabControl();
			SuspendLayout();
			// tabControl1
			tabControl1.Dock = DockStyle.Fill;
			tabControl1.Location = new System.Drawing.Point(0, 0);
			tabControl1.Margin = new Padding(4, 5, 4, 5);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new System.Drawing.Size(1506, 660);
			tabControl1.TabIndex = 71;
			// SmartGasHelpersUC
			AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			Controls.Add(tabControl1);
			Margin = new Padding(4, 5, 4, 5);
			Name = "SmartGasHelpersUC";
			Size = new System.Drawing.Size(1506, 660);
			ResumeLayout(false);
		}
	}
}
