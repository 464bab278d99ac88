using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvmeLix;

namespace CTS04Config.Model
{
    /// <summary>
    /// Widok (kontrolka) edytujący jeden element konfiguracji
    /// </summary>
    public interface IConfigItemView
    {
        IConfigItem Config { get; }
    }

    /// <summary>
    /// Element konfiguracji na liście: widok, znacznik "wysyłaj/zapisuj" i kontrolka do pokazania (UC)
    /// </summary>
    public interface IConfigItemVM : INotifyPropertyChanged
    {
        IConfigItemView ControlView { get; }
        bool IsChecked { get; set; }
        object UC { get; }
    }

    /// <summary>
    /// Ramka elementu: pole wyboru z nazwą (opis w podpowiedzi) nad widokiem elementu. Zmiana wartości zaznacza
    /// element; zaznaczony element ma kolor walidacji.
    /// </summary>
    public class ConfigItemWrapper : NotificationBase, IConfigItemVM
    {
        readonly CheckBox chck;
        readonly FlowLayoutPanel panel;
        bool isChecked;

        public ConfigItemWrapper(IConfigItemView view)
        {
            ControlView = view;
            chck = new CheckBox { Text = view.Config.Name, AutoSize = true };
            new ToolTip().SetToolTip(chck, view.Config.Description);
            chck.CheckedChanged += (s, e) => IsChecked = chck.Checked;
            panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            panel.Controls.Add(chck);
            panel.Controls.Add((Control)view);
            view.Config.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "HasChanged" && view.Config.HasChanged)
                    IsChecked = true;
                Decorate();
            };
        }

        public IConfigItemView ControlView { get; private set; }
        public object UC { get { return panel; } }

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                chck.Checked = value;
                Decorate();
                OnPropertyChanged("IsChecked");
            }
        }

        void Decorate()
        {
            panel.BackColor = !isChecked ? Color.Transparent
                : ControlView.Config.IsValid ? Properties.Settings.Default.ValidOK : Properties.Settings.Default.ValidError;
        }
    }
}

namespace CTS04Config
{
    /// <summary>
    /// Widok główny-szczegóły jednej części konfiguracji (drzewo grup i elementy wybranej grupy)
    /// </summary>
    public interface IMasterDetailV
    {
        void Init(Model.IConfigurationPart part, List<Model.IConfigItemVM> cfgUCs);
        void DecorateValidation(out bool validGen, out bool resGen);
    }
}
