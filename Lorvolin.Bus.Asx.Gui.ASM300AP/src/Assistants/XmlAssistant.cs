using Lorvolin.Bus.Asx.FW.Common;
using System;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// XML setting helper
    /// </summary>
    public static class XmlAssistant
    {
       /// <summary>
       /// Check that variables exist in the XML database and that the variable values can be parsed as integers. 
       /// </summary>
       /// <param name="xmlKeyName">
       /// Specifies the XML variable name in the Constant class.
       /// </param>
       /// <returns>  
       /// </returns>
        public static bool CheckXMLIntDataExist(string xmlKeyName)
        {
            bool ret;
            ret = ConstantManager.Instance.CheckKey(xmlKeyName);

            // True only when the key exists and its value parses as a 32-bit integer; "12" passes,
            // "12.5" or a value past Int32 range fails.
            if (ret == true){ 
                string value;
                value = ConstantManager.Instance.GetAsString(xmlKeyName);
                int result = 0;
                if (Int32.TryParse(value, out result)){
                    ret = true;
                }else{
                    ret = false;
                }
            }else{
                ret = false;
            }
            return ret;

        }
    }
}
