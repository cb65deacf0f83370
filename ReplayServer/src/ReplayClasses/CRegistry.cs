using Microsoft.Win32;

namespace ReplayClasses
{
    /// <summary>
    /// This class uses and maintains the registry
    /// </summary>
    public class CRegistry
    {
        #region Variables

        /// <summary>
        /// The defaults are the current user's hive and a fixed application subkey. Either can be
        /// replaced through the properties.
        /// </summary>
        private RegistryKey m_rkBaseKey = Microsoft.Win32.Registry.CurrentUser;
        private string m_strSubKey = @"SOFTWARE\ReplayPlugin";

        #endregion //Variables

        #region Properties

        /// <summary>
        /// Gets and sets the subkey
        /// The subkey is a string. To access a subkey use “\\” and use the following format “\\key” e.g. "software\\key"
        /// </summary>
        public string SubKey
        {
            get
            {
                return m_strSubKey;
            }
            set
            {
                m_strSubKey = value;
            }
        }

        /// <summary>
        /// Gets and sets the BaseKey
        /// BaseKey is a RegistryKey object that is the base of the subkey. 
        /// e.g. Registry.ClassesRoot, Registry.CurrentConfig, Registry.CurrentUser, Registry.LocalMachine, Registry.PerformanceData, Registry.Users
        /// </summary>
        public RegistryKey BaseKey
        {
            get
            {
                return m_rkBaseKey;
            }
            set
            {
                m_rkBaseKey = value;
            }
        }

        #endregion //Properties

        #region Methods

        /// <summary>
        /// Reads a keyname with defaults from the default / specified base section
        /// </summary>
        /// <param name="strKeyName"> The KeyName eg UserName </param>
        /// <param name="objDefault"> The Default value</param>
        /// <returns> The values for the given Keyname </returns>
        public object Read(string strKeyName, object objDefault)
        {
            // The subkey opened here is closed after the read. A missing subkey returns the
            // default instead of throwing.
            RegistryKey rk = m_rkBaseKey.OpenSubKey(m_strSubKey);       //Opened 'Readonly'

            if (rk == null)
            {
                return objDefault;
            }

            try
            {
                // The value is read twice; any read failure falls back to the default.
                if (rk.GetValue(strKeyName) == null)
                {
                    return objDefault;
                }
                return rk.GetValue(strKeyName);
            }
            catch
            {
                return objDefault;
            }
            finally
            {
                rk.Close();
            }
        }


        /// <summary>
        /// Write a value in registry
        /// </summary>
        /// <param name="strKeyName"> The KeyName eg UserName </param>
        /// <param name="Value"> The Value </param>
        public bool Write(string strKeyName, object Value)
        {
            try
            {
                //Setting
                // I have to use CreateSubKey 
                // (create or open it if already exits), 'cause OpenSubKey open a subKey as read-only
                using (RegistryKey rk = m_rkBaseKey.CreateSubKey(m_strSubKey))
                {
                    rk.SetValue(strKeyName, Value);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Delete a KeyName
        /// </summary>
        /// <param name="strKeyName">The KeyName you want to delete</param>
        public bool Delete(string strKeyName)
        {
            try
            {
                // The subkey is opened for writing, not created, so a missing subkey has nothing to
                // delete. A missing value throws, and the method then returns false.
                using (RegistryKey rk = m_rkBaseKey.OpenSubKey(m_strSubKey, true))
                {
                    if (rk == null)
                    {
                        return true;
                    }

                    rk.DeleteValue(strKeyName);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion //Methods
    }
}
