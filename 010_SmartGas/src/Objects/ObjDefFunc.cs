/*
 * Describes a single object: its name, description, translated name, read and write flags, and
 * requirement. Each getter ignores the id it is given and returns the value stored by the
 * constructor, so one instance answers the same for any id.
 */
using System.ComponentModel;
using EvmeLix;

namespace SmartGas.Objects
{
    public class ObjDefFunc : NotificationBase, IObjDefinitions, INotifyPropertyChanged
    {
        private string m_Name;
        private string m_Description;
        private string m_TransName;
        private bool m_CanRead;
        private bool m_CanWrite;
        private ObjRequirement m_Requirement;

        /// <summary>
        /// Requirement defaults to R | o and transName to an empty string when they are not passed.
        /// </summary>
        public ObjDefFunc(string name, string description, bool canRead, bool canWrite, ObjRequirement requirement = ObjRequirement.R | ObjRequirement.o, string transName = "")
        {
            m_Name = name;
            m_Description = description;
            m_CanRead = canRead;
            m_CanWrite = canWrite;
            m_Requirement = requirement;
            m_TransName = transName;

        }

        public string GetDescription(ushort id)
        {
            return m_Description;
        }

        public string GetName(ushort id)
        {
            return m_Name;
        }

        public string GetTransName(ushort id)
        {
            return m_TransName;
        }

        public bool CanRead(ushort id)
        {
            return m_CanRead;
        }

        public bool CanWrite(ushort id)
        {
            return m_CanWrite;
        }

        public ObjRequirement GetRequirement(ushort id)
        {
            return m_Requirement;
        }

        /// <summary>
        /// Returns false for every id.
        /// </summary>
        public bool ContainsKey(ushort id) => false;
    }
}
