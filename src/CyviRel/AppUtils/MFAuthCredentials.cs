/*
 * Holds an authentication type, username, password and domain, and raises PropertyChanged from
 * every setter, even when the value is unchanged. Between BeginInit and EndInit these
 * notifications are held back, and EndInit raises a single one named "All". The password is
 * excluded from XML serialization, so a serialized copy carries only the type, user and domain.
 */
using System.ComponentModel;
using System.Xml.Serialization;

using CyviRelAPI;

namespace CyviRel.AppUtils 
{
    public class MFAuthCredentials : INotifyPropertyChanged, ISupportInitialize 
    {
        private MFAuthType _authType;
        private string _username = "";
        private string _password = "";
        private string _domain = "";
        /// <summary>
        /// True between BeginInit and EndInit. OnPropertyChanged checks it to drop the per-property
        /// notifications.
        /// </summary>
        private bool _init;

        public event PropertyChangedEventHandler PropertyChanged;

        public MFAuthType AuthType 
        {
            get { return _authType; }
            set
            {
                _authType = value;
                OnPropertyChanged("AuthType");
            }
        }

        public string Username
        {
            get { return _username; }
            set
            {
                _username = value;
                OnPropertyChanged("Username");
            }
        }

        [XmlIgnore]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        public string Domain
        {
            get { return _domain; }
            set
            {
                _domain = value;
                OnPropertyChanged("Domain");
            }
        }

        public void BeginInit()
        {
            _init = true;
        }

        public void EndInit()
        {
            _init = false;
            // Raised after _init is cleared, because the guard would otherwise drop it; listeners
            // get one "All" notice instead of one per field set during the batch.
            OnPropertyChanged("All");
        }

        protected void OnPropertyChanged(string name)
        {

            // The event is raised only when a handler is attached and no batch is open.
            if (PropertyChanged != null && !_init)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
