namespace CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.multiinfo.plus.pl")]
    public partial class ApiSmsOutInfo {
        
        private long idField;
        
        private string destinationField;
        
        private int dataTypeField;
        
        private string dataField;
        
        private string dataHeaderField;
        
        private int pidField;
        
        private int dcsField;
        
        private int serviceIdField;
        
        private string validToField;
        
        private bool deliveryNotificationRequestField;
        
        private int kon_idField;
        
        private string originatorField;
        
        private int priorityField;
        
        private string sendDateField;
        
        private int statusField;
        
        private string statusDateField;
        
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        public int DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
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
        
        public string DataHeader {
            get {
                return this.dataHeaderField;
            }
            set {
                this.dataHeaderField = value;
            }
        }
        
        public int Pid {
            get {
                return this.pidField;
            }
            set {
                this.pidField = value;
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
        
        public int ServiceId {
            get {
                return this.serviceIdField;
            }
            set {
                this.serviceIdField = value;
            }
        }
        
        public string ValidTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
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
        
        public int Kon_id {
            get {
                return this.kon_idField;
            }
            set {
                this.kon_idField = value;
            }
        }
        
        public string Originator {
            get {
                return this.originatorField;
            }
            set {
                this.originatorField = value;
            }
        }
        
        public int Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        public string SendDate {
            get {
                return this.sendDateField;
            }
            set {
                this.sendDateField = value;
            }
        }
        
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public string StatusDate {
            get {
                return this.statusDateField;
            }
            set {
                this.statusDateField = value;
            }
        }
    }
}
