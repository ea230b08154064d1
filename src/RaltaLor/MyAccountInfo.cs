/*
 * Keeps a program's trial and licence data plus eleven ID/password slots in one object that stores
 * itself as a binary-serialized file next to the executable. Construction resets every field, then
 * either loads the file by copying each field from the deserialized instance, or, when the file is
 * absent or unreadable, stamps today's date as the start date and writes a new file. Loading goes
 * through a binder that resolves only four type names. Callers change values through properties
 * and indexed setters, then call Save; outside the first-start path nothing is written
 * automatically.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace RaltaLor
{
    //< MyAccountInfo Class >
    [Serializable]
    public class MyAccountInfo
    {
        #region Member Variable
        /// <summary>
        /// Written once, on first start, as text in year/month/day order; ReSetInfo leaves it
        /// empty.
        /// </summary>
        private string      m_strInitStartUpDate;
        private string      m_strAbsLimitUseDate;
        private string      m_strRegDate;
        private string      m_strRegNo;
        private string      m_strRegLicenseKey;

        /// <summary>
        /// Index into both arrays below, read by GetSelectedID and GetSelectedPW.
        /// </summary>
        private int         m_nCurSelectedIndex;

        /// <summary>
        /// Parallel to m_strArrPW: slot i of each array forms one account.
        /// </summary>
        private string[]    m_strArrID;
        private string[]    m_strArrPW;

        [NonSerialized]
        private const int ACCOUNT_NUM = 11;

        // The account file in the program's folder.
        internal static string FilePath
        {
            get
            {
                return Application.StartupPath + "\\account.dat";
            }
        }
        #endregion

        #region Property Variable
        public string strInitStartUpDate
        {
            get
            {
                return m_strInitStartUpDate;
            }
            set
            {
                m_strInitStartUpDate = value;
            }
        }

        public string strAbsLimitUseDate
        {
            get
            {
                return m_strAbsLimitUseDate;
            }
            set
            {
                m_strAbsLimitUseDate = value;
            }
        }

        public string strRegDate
        {
            get
            {
                return m_strRegDate;
            }
            set
            {
                m_strRegDate = value;
            }
        }

        public string strRegNo
        {
            get
            {
                return m_strRegNo;
            }
            set
            {
                m_strRegNo = value;
            }
        }

        public string strRegLicenseKey
        {
            get
            {
                return m_strRegLicenseKey;
            }
            set
            {
                m_strRegLicenseKey = value;
            }
        }


        public int nCurSelectedIndex
        {
            get
            {
                return m_nCurSelectedIndex;
            }
            set
            {
                m_nCurSelectedIndex = value;
            }
        }

        // The application name that the trial checker is created with.
        public string TrialData
        {
            get
            {
                return Application.ProductName;
            }
        }
        #endregion

        //< Constructor/Destructor >
        public MyAccountInfo()
        {
            // The arrays must exist before ReSetInfo, which fills every slot with "".
            m_strArrID = new string[ACCOUNT_NUM];
            m_strArrPW = new string[ACCOUNT_NUM];
            ReSetInfo();

            // The first start creates the account file and records the trial's start date. A file
            // that can't be read counts as missing.
            if (!File.Exists(FilePath) || !LoadFile(FilePath))
            {
                // Only the start date is set here; every other field keeps its ReSetInfo value in
                // the new file.
                m_strInitStartUpDate = DateTime.Now.ToString("yyyy/MM/dd");
                Save();
            }
        }

        //< Public Function >
        //Load Binary File
        public bool LoadFile(string strFilePath)
        {
            try
            {
                // Any read or deserialization failure arrives here as null, and the cast throws
                // into the catch below if the root object is of another allowed type, so both
                // cases return false.
                MyAccountInfo getInfo = (MyAccountInfo)LoadBinFileProc(strFilePath);
                if (getInfo == null)
                {
                    return false;
                }

                // Values are copied into this instance rather than replacing it, so references
                // already held to this object see the loaded data.
                m_strInitStartUpDate    = getInfo.m_strInitStartUpDate;
                m_strAbsLimitUseDate    = getInfo.m_strAbsLimitUseDate;
                m_strRegDate            = getInfo.m_strRegDate;
                m_strRegNo              = getInfo.m_strRegNo;
                m_strRegLicenseKey      = getInfo.m_strRegLicenseKey;
                m_nCurSelectedIndex     = getInfo.nCurSelectedIndex;

                // The loop reads slots 0 to 10 through GetID and GetPW, so the loaded arrays must
                // have at least eleven entries or the catch returns false.
                for (int i = 0; i < ACCOUNT_NUM; ++i)
                {
                    m_strArrID[i] = getInfo.GetID(i);
                    m_strArrPW[i] = getInfo.GetPW(i);
                }
                return true;
            }
            catch (Exception eE)
            {
                return false;
            }
        }

        //Save Binary File
        public bool SaveBinFileProc(string strFilePath)
        {
            try
            {
                // FileMode.Create empties an existing file first, so a failure during Serialize
                // can leave a partial file while the method returns false.
                using (FileStream myStream = new FileStream(strFilePath, FileMode.Create, FileAccess.Write))
                {
                    BinaryFormatter myFormat = new BinaryFormatter();
                    // Serializes the whole instance, including both arrays.
                    myFormat.Serialize(myStream, this);
                }
                return true;
            }
            catch (Exception eE)
            {
                return false;
            }
        }

        //Save to the account file
        public bool Save()
        {
            return SaveBinFileProc(FilePath);
        }

        //Registered: a stored licence key that the licence check accepts
        public bool IsRegistered()
        {
            // An empty key counts as unregistered without calling the verifier.
            if (m_strRegLicenseKey.Length < 1)
            {
                return false;
            }
            // Otherwise the answer is whatever the verifier returns for the stored number and key.
            return Licensing.LicenseServer.Verify(m_strRegNo, m_strRegLicenseKey);
        }

        //ReSet Variable
        public void ReSetInfo()
        {
            m_strInitStartUpDate    = "";
            // A fixed default that any loaded file overwrites.
            m_strAbsLimitUseDate    = "2001/01/01";
            m_strRegDate            = "";
            m_strRegNo              = "";
            m_strRegLicenseKey      = "";

            m_nCurSelectedIndex     = 0;

            for (int i = 0; i < ACCOUNT_NUM; ++i)
            {
                m_strArrID[i] = "";
                m_strArrPW[i] = "";
            }
        }

        public int GetAccountNum()
        {
            return ACCOUNT_NUM;
        }

        public string GetSelectedID()
        {
            // Indexes the array directly, so nCurSelectedIndex must be 0 to 10 here; GetID returns
            // "" for other indexes instead.
            return m_strArrID[m_nCurSelectedIndex];
        }

        public string GetSelectedPW()
        {
            return m_strArrPW[m_nCurSelectedIndex];
        }

        public string GetID(int nIndex)
        {
            // Out-of-range indexes give "", so GetID(-1) or GetID(11) look the same as an empty
            // slot.
            if(nIndex < 0)
            {
                return "";
            }
            if (nIndex >= ACCOUNT_NUM)
            {
                return "";
            }
            return m_strArrID[nIndex];
        }

        public string GetPW(int nIndex)
        {
            if (nIndex < 0)
            {
                return "";
            }
            if (nIndex >= ACCOUNT_NUM)
            {
                return "";
            }
            return m_strArrPW[nIndex];
        }

        /// <summary>
        /// Out-of-range indexes are ignored without an error; the value is stored as given.
        /// </summary>
        public void SetID(int nIndex, string strVal)
        {
            if (nIndex < 0)
            {
                return;
            }
            if (nIndex >= ACCOUNT_NUM)
            {
                return;
            }
            m_strArrID[nIndex] = strVal;
        }

        public void SetPW(int nIndex, string strVal)
        {
            if (nIndex < 0)
            {
                return;
            }
            if (nIndex >= ACCOUNT_NUM)
            {
                return;
            }
            m_strArrPW[nIndex] = strVal;
        }

        //< Private Function >
        //Load Binary File Proc
        private object LoadBinFileProc(string strFilePath)
        {
            try
            {
                using (FileStream myStream = new FileStream(strFilePath, FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter myFormat    = new BinaryFormatter();
                    // The formatter asks the binder for every type name it meets in the stream,
                    // and the binder either returns a type or throws.
                    myFormat.Binder             = new AccountInfoBinder();
                    return myFormat.Deserialize(myStream);
                }
            }
            catch (Exception eE)
            {
                return null;
            }
        }

        //Restrict Deserialized Types
        private sealed class AccountInfoBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only FullName is compared and assemblyName is ignored, so a name such as
                // System.String matches whichever assembly the stream names.
                Type[] allowedTypes = new Type[] { typeof(MyAccountInfo), typeof(string), typeof(string[]), typeof(int) };
                foreach (Type allowedType in allowedTypes)
                {
                    if (allowedType.FullName == typeName)
                    {
                        return allowedType;
                    }
                }
                // LoadBinFileProc catches this and returns null, so LoadFile returns false and the
                // constructor writes a fresh file.
                throw new SerializationException("Unexpected type: " + typeName);
            }
        }
    }
}
