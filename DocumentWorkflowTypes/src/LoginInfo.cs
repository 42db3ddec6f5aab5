/*
 * Holds login parameters: user name, password, remember flag, frontend type, device id, language,
 * database, company and token data. The constructor assigns FrontendType.Desktop and a default
 * language through the setters, so notifications already fire during construction.
 */
using Newtonsoft.Json;
using System;

namespace DocumentWorkflow.Types
{
    public class LoginInfo : NotifyObject
    {
        private string _userName;
        public string UserName
        {
            get { return _userName;}

            set
            {
                _userName = value;
                NotifyOfPropertyChange(() => UserName);
            }
        }

        private string _password;
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                NotifyOfPropertyChange(() => Password);
            }
        }

        /// <summary>
        /// LogInUsingUserToken, UserID and LoginMethod are auto-properties and raise no
        /// notification.
        /// </summary>
        public bool LogInUsingUserToken { get; set; }

        private bool _remember;
        public bool Remember
        {
            get { return _remember; }
            set
            {
                _remember = value;
                NotifyOfPropertyChange(() => Remember);
            }
        }

        /// <summary>
        /// Notifies on every set, including the constructor's Desktop default.
        /// </summary>
        private FrontendType _frontendType;
        public FrontendType FrontendType
        {
            get { return _frontendType; }
            set
            {
                _frontendType = value;
                NotifyOfPropertyChange(() => FrontendType);
            }
        }

        private string _mobileDeviceId;
        public string MobileDeviceId
        {
            get { return _mobileDeviceId; }
            set
            {
                _mobileDeviceId = value;
                NotifyOfPropertyChange(() => MobileDeviceId);
            }
        }

        public int UserID { get; set; }
        public LoginInfo()
        {
            FrontendType = FrontendType.Desktop;
            Language = "Polski";
        }
        
        private string _language;
        public string Language
        {
            get
            {
                return _language;
            }

            // Language, DatabaseName, CompanyID and UserLoginToken store the value first and then
            // call NotifyOfBeforePropertyChange, not the NotifyOfPropertyChange used by the
            // properties above.
            set
            {
                _language = value;
                NotifyOfBeforePropertyChange(() => Language);
            }
        }

        private string _databaseName;
        public string DatabaseName
        {
            get
            {
                return _databaseName;
            }

            set
            {
                _databaseName = value;
                NotifyOfBeforePropertyChange(() => DatabaseName);
            }
        }

        private int _companyId;
        public int CompanyID
        {
            get
            {
                return _companyId;
            }

            set
            {
                _companyId = value;
                NotifyOfBeforePropertyChange(() => CompanyID);
            }
        }

        public LoginMethod LoginMethod { get; set; }

        /// <summary>
        /// Guid is a value type, so this reads Guid.Empty until it is set.
        /// </summary>
        private Guid _userLoginToken;
        public Guid UserLoginToken
        {
            get
            {
                return _userLoginToken;
            }
            set
            {
                _userLoginToken = value;
                NotifyOfBeforePropertyChange(() => UserLoginToken);
            }
        }
    }
}
