namespace CyroLia.MultiInfoSMS.pl.plus.multiinfo.api1
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.multiinfo.plus.pl")]
    public partial class ApiSmsIn {
        
        private long idField;
        
        private string originatorField;
        
        private string destinationField;
        
        private int dataTypeField;
        
        private string dataField;
        
        private string enqueueDateField;
        
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        public string EnqueueDate {
            get {
                return this.enqueueDateField;
            }
            set {
                this.enqueueDateField = value;
            }
        }
    }
}
