/*
 * Abstract base for one addressable device object, identified by a 16-bit id, that builds get/put
 * requests and answers and applies responses to its own value. A request is handed to
 * PreapareResponse, which sends it to the get or put hook of the subclass. A response is applied
 * by ExecuteResponse, which stores it in InitObj, records the result code and its time, fills the
 * value through Init or InitPutResponse, and then snapshots RawValue. The snapshot in oldValue and
 * the forceHasChanged flag are shared state that HasChanged, HasChangedRaw and the restore methods
 * read, and Reset clears.
 */
using EvmeLix;
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SmartGas.Objects
{
    [Serializable]
    public abstract class Obj : NotificationBase, IObj
    {
        protected abstract IObjBase PreapareGetResponse(IObjBase getReq);
        protected abstract IObjBase PreaparePutResponse(IObjDataBase putReq);
        public abstract IObjBase PreapareGetRequest();
        public abstract IObjBase PreaparePutRequest();
        public abstract string Unit { get; }

        protected abstract void Init(IObjDataBase getResponse);
        protected abstract void InitPutResponse(IObjBase putResponse);
        public ushort Id { get; private set; }
        public string Name { get; private set; }
        public string TransName { get; private set; }
        public string Description { get; private set; }
        public bool CanRead { get; private set; }
        public bool CanWrite { get; private set; }
        public ObjRequirement Requirement { get; private set; }
        public string Units { get; private set; }

        public abstract string ValueStr { get; set; }
        public abstract byte[] RawValue { get; set; }
        public virtual void RefreshValues()
        {
            base.OnPropertyChanged("RawValue");
            base.OnPropertyChanged("ValueStr");
            base.OnPropertyChanged("HasChanged");
            base.OnPropertyChanged("HasChangedRaw");
        }

        /// <summary>
        /// Get requests go to PreapareGetResponse; any other request is cast with as to
        /// IObjDataBase, so a put request without a data body reaches PreaparePutResponse as null.
        /// </summary>
        public IObjBase PreapareResponse(IObjBase request)
        {
            if (request.Header.IsGet)
                return PreapareGetResponse(request);
            else
                return PreaparePutResponse(request as IObjDataBase);
        }
      
        private ObjErrorCode lastOperation = ObjErrorCode.OBJD_OK;
        public ObjErrorCode LastOperation
        {
            get { return lastOperation; }
            protected set
            {
                // The time is taken before the code is stored and announced, so LastOperationTime
                // is the moment of the set and is announced after LastOperation.
                var localTime = DateTime.Now;
                lastOperation = value;
                OnPropertyChanged("LastOperation");
                LastOperationTime = localTime;
            }
        }

        private DateTime lastOperationTime;
        public DateTime LastOperationTime
        {
            get
            {
                return lastOperationTime;
            }
            protected set
            {
                lastOperationTime = value;
                OnPropertyChanged("LastOperationTime");
            }
        }

        /// <summary>
        /// encoding from <see cref="IObjBase"/>
        /// </summary>
        /// <param name="resp"></param>
        /// <returns>
        /// result code of the response
        /// </returns>
        public ObjErrorCode ExecuteResponse(IObjBase resp, bool saveNewValueAsDefault = true)
        {
            // InitObj is stored before any branch, error responses included, so ToString describes
            // whatever answer arrived last.
            InitObj = resp;

            if (resp is ObjTabResponseError)
            {
                // On a table object the error's selections are kept, so the next request from
                // PreapareGetRequest repeats the same table options.
                if (this is ObjT)
                {
                    (this as ObjT).Selections = (resp as ObjTabResponseError).Selections;
                }
                LastOperation = (resp as ObjTabResponseError).Error;
                return (resp as ObjTabResponseError).Error;
            }

            if (resp is ObjResponseError)
            {
                LastOperation = (resp as ObjResponseError).Error;
                return (resp as ObjResponseError).Error;
            }
            else if (resp.Header.IsGet == false)
            {
                // A put answer that carries data refreshes the value like a read, and one without
                // data goes to InitPutResponse.
                if (resp is IObjDataBase)
                {
                    Init(resp as IObjDataBase);
                }
                else
                {
                    InitPutResponse(resp);
                }
                LastOperation = ObjErrorCode.OBJD_OK;
                // The applied value becomes the new baseline, so HasChanged turns false after a
                // successful read or write unless the caller passes false.
                if (saveNewValueAsDefault)
                    this.SaveValueState2();
                this.ForceHasChanged = false;

                return ObjErrorCode.OBJD_OK;
            }
            else
            {
                // A get response is cast to IObjDataBase and decoded by the subclass's Init.
                Init(resp as IObjDataBase);
                LastOperation = ObjErrorCode.OBJD_OK;
                if (saveNewValueAsDefault)
                    this.SaveValueState2();
                this.ForceHasChanged = false;

                return ObjErrorCode.OBJD_OK;
            }
        }

        public IObjBase InitObj { get; protected set; }

        /// <summary>
        /// Baseline for change detection; it stays null until the first SaveValueState2 and again
        /// after Reset, and while it is null HasChanged stays false for readable objects.
        /// </summary>
        private byte[] oldValue;
        private bool forceHasChanged = false;
        public void SaveValueState2()
        {
            oldValue = this.RawValue;

            base.OnPropertyChanged("HasChanged");
            base.OnPropertyChanged("HasChangedRaw");
        }
        /// <summary>
        /// With the force flag set, only the flag is cleared and the value is kept; otherwise the
        /// snapshot is written back. RefreshValues then announces all value-related properties.
        /// </summary>
        public void RestoreValue()
        {
            if (ForceHasChanged)
                ForceHasChanged = false;
            else
                this.RawValue = oldValue;
            RefreshValues();
        }

        public void RestoreForceValue()
        {
            // Clearing the flag first makes RestoreValue always write oldValue back.
            // ArgumentNullException and NullReferenceException raised while restoring are caught
            // and ignored.
            if (forceHasChanged) ForceHasChanged = false;

            try
            {
                RestoreValue();
            }
            catch(ArgumentNullException)
            {
            }
            catch(NullReferenceException)
            {
            }
            
        }
        public bool ForceHasChanged
        {
            get { return forceHasChanged; }
            set
            {
                // HasChanged is announced as well because it reads this flag.
                forceHasChanged = value;
                OnPropertyChanged("ForceHasChanged");
                OnPropertyChanged("HasChanged");
            }
        }

        /// <summary>
        /// Метод для получения факта изменения значения без учета ForceHasChanged
        /// </summary>
        public bool HasChangedRaw
        {
            get
            {
                // True only when both snapshot and current bytes exist and differ, e.g. {1,2}
                // against {1,3} gives true, and a null on either side gives false.
                return oldValue != null &&
                   (RawValue != null || oldValue != null) &&
                   RawValue != null &&
                   !oldValue.SequenceEqual(RawValue);
            }
        }

        /// <summary>
        /// Метод для получения факта изменения значения
        /// Value или ValueBytes можно менять присваиванием, изменения новых построчных данных нужно уведомить через OnPropertyChanged
        /// Это позволит получить информацию о том, произошло ли изменение значения (сравнение старого и нового значения)
        /// </summary>
        public bool HasChanged
        {
            get
            {
                // A writable object with the force flag set always counts as changed. A write-only
                // object counts as changed only through the flag, with no byte comparison. All
                // others compare bytes as in HasChangedRaw.
                if (CanWrite && ForceHasChanged == true)
                {
                    return true;
                }
                else if (CanWrite && !CanRead)
                {
                    return ForceHasChanged;
                }

                return oldValue != null &&
                   (RawValue != null || oldValue != null) &&
                   RawValue != null &&
                   !oldValue.SequenceEqual(RawValue);
            }
        }

        public override string ToString()
        {
            string operationError = "";
            // After a get, the second line shows the value on success or the error code name, and
            // a table error replaces it with the whole response text. After a put, it shows the
            // result code. With no response, only the name and id appear.
            if (InitObj != null && InitObj.Header.IsGet == true)
            {
                if (LastOperation == ObjErrorCode.OBJD_OK)
                {
                    operationError = Environment.NewLine + ValueStr;
                }
                else
                {
                    operationError = Environment.NewLine + LastOperation.ToString();
                    if (InitObj is ObjTabResponseError)
                        operationError = InitObj.ToString();
                }
            }
            else if (InitObj != null && InitObj.Header.IsGet == false)
            {
                operationError = Environment.NewLine + LastOperation.ToString();
            }

            // Example: Name "Temp" with id 0x21 gives "Temp (0x021)" followed by the optional
            // second line.
            return String.Format("{0} (0x{1:x3}){2}", Name, Id, operationError);
        }

        protected Obj(IObjDefinitions definitions, ushort id, string units = "")
        {
            this.Id = id;
            // Without definitions the object is readable and writable, Name, TransName and
            // Description all fall back to "0x" plus the id in at least three hex digits, and
            // Requirement is 0.
            this.CanRead = definitions != null ? definitions.CanRead(this.Id) : true;
            this.CanWrite = definitions != null ? definitions.CanWrite(this.Id) : true;
            this.Name = definitions != null ? definitions.GetName(this.Id) : "0x" + this.Id.ToString("x3");
            this.TransName = definitions != null ? definitions.GetTransName(this.Id) : "0x" + this.Id.ToString("x3");
            this.Description = definitions != null ? definitions.GetDescription(this.Id) : "0x" + this.Id.ToString("x3");
            this.Requirement = (ObjRequirement)(definitions != null ? (int)definitions.GetRequirement(this.Id) : 0);
            this.Units = units;
        }
        /// <summary>
        /// Установить значения по умолчанию
        /// </summary>
        public void Reset()
        {
            // The LastOperation setter stamps the current time, so LastOperationTime must be reset
            // after it to end at default(DateTime).
            LastOperation = ObjErrorCode.OBJD_OK;
            ForceHasChanged = false;
            oldValue = null;
            InitObj = null;
            LastOperationTime = new DateTime();
        }
    }
}
