using System;
using System.Linq;
using Microsoft.Management.Infrastructure;
using Microsoft.Management.Infrastructure.Options;

namespace Intel.PROSet.CommonInterface
{
    /// <summary>
    /// Runs the queries and method calls of the utility through one CimSession on its namespace. The
    /// session is opened on first use and closed by CleanUp; results are read in full before they are
    /// returned, so they stay valid after CleanUp.
    /// </summary>
    public class IntelNetWMIQuery
    {
        private string m_strNamespace;
        private CimSession m_Session = null;

        public IntelNetWMIQuery(string strNamespace)
        {
            m_strNamespace = strNamespace;
        }

        private CimSession Session
        {
            get
            {
                if (m_Session == null)
                {
                    m_Session = CimSession.Create(null);
                }
                return m_Session;
            }
        }

        /// <summary>
        /// A timeout of zero or less leaves the service's default.
        /// </summary>
        private static CimOperationOptions GetOptions(int iTimeout)
        {
            CimOperationOptions Options = new CimOperationOptions();
            if (iTimeout > 0)
            {
                Options.Timeout = TimeSpan.FromSeconds(iTimeout);
            }
            return Options;
        }

        public CimInstance[] WQLSelectQuery(string strClassName, string strWhere, int iTimeout)
        {
            string strQuery = "SELECT * FROM " + strClassName;
            if (!string.IsNullOrEmpty(strWhere))
            {
                strQuery += " WHERE " + strWhere;
            }
            return Session.QueryInstances(m_strNamespace, "WQL", strQuery, GetOptions(iTimeout)).ToArray();
        }

        public CimMethodResult InvokeMethod(CimInstance Instance, string strMethodName, CimMethodParametersCollection MethodParams, int iTimeout)
        {
            return Session.InvokeMethod(m_strNamespace, Instance, strMethodName, MethodParams, GetOptions(iTimeout));
        }

        /// <summary>
        /// Reads the instance named by the key properties of the one given.
        /// </summary>
        public CimInstance GetUpdatedObject(CimInstance Instance)
        {
            return Session.GetInstance(m_strNamespace, Instance);
        }

        public void SetObject(CimInstance Instance)
        {
            Session.ModifyInstance(m_strNamespace, Instance);
        }

        /// <summary>
        /// Asks the provider whether the setting's new value may be written; the result's WarningMessages
        /// hold its stop, question and informative messages.
        /// </summary>
        public CimMethodResult ValidateAdapterSetting(CimInstance Setting, bool bValueExist, bool bEvenIfDeviceNotStarted)
        {
            CimMethodParametersCollection MethodParams = new CimMethodParametersCollection();
            MethodParams.Add(CimMethodParameter.Create("Setting", Setting, CimFlags.In));
            MethodParams.Add(CimMethodParameter.Create("ValueExist", bValueExist, CimFlags.In));
            MethodParams.Add(CimMethodParameter.Create("EvenIfDeviceNotStarted", bEvenIfDeviceNotStarted, CimFlags.In));
            return InvokeMethod(Setting, "ValidateSetting", MethodParams, -1);
        }

        /// <summary>
        /// The adapter's settings under a performance profile, strProfile being the PerformanceProfile
        /// setting's value as text; each has RegistryKeyword and DefaultValue.
        /// </summary>
        public CimInstance[] GetProfileSettings(CimInstance Adapter, string strProfile)
        {
            string strDeviceID = Adapter.CimInstanceProperties["DeviceID"].Value.ToString();
            return WQLSelectQuery("IANet_AdapterProfileSetting", null, -1).Where(x =>
                x.CimInstanceProperties["ParentId"].Value.ToString().Equals(strDeviceID, StringComparison.OrdinalIgnoreCase) &&
                x.CimInstanceProperties["Profile"].Value.ToString().Equals(strProfile)).ToArray();
        }

        public void CleanUp()
        {
            if (m_Session != null)
            {
                m_Session.Dispose();
                m_Session = null;
            }
        }
    }
}
