namespace Intel.Network
{
    using Microsoft.Win32;
    //---------------------------------------------------------------------------------
    // class to encapsulate an instance of a setting being changed
    //---------------------------------------------------------------------------------
    public class ModifiedSettingClass
    {
        /// <summary>
        /// Both fields are public and start null; each pairs with the other field to track one
        /// setting's edit before it is applied.
        /// </summary>
        public Microsoft.Management.Infrastructure.CimInstance OriginalSetting; // reference to the instance of the original Setting
        public Microsoft.Management.Infrastructure.CimInstance ModifiedSetting;  // reference to the instance of the modified Setting
    }
}
