namespace CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.multiinfo.plus.pl")]
    public partial class ApiSmsOutRaw {
        
        private int serviceIdField;
        
        private string destinationField;
        
        private string dataField;
        
        private int dcsField;
        
        private bool deliveryNotificationRequestField;
        
        public int ServiceId {
            get {
                return this.serviceIdField;
            }
            set {
                this.serviceIdField = value;
            }
        }
        
        public string Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        public string Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        public int Dcs {
            get {
                return this.dcsField;
            }
            set {
                this.dcsField = value;
            }
        }
        
        public bool DeliveryNotificationRequest {
            get {
                return this.deliveryNotificationRequestField;
            }
            set {
                this.deliveryNotificationRequestField = value;
            }
        }
    }
}
