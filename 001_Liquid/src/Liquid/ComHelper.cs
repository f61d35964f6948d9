using System;
using System.Linq;
using System.Windows;
using Liquid;

namespace Liquid
{
    /// <summary>
    /// Reads the name of the active input method through a COM automation object, which needs
    /// elevated out-of-browser trust in Silverlight.
    /// </summary>
    public static class ComHelper
    {
        /// <summary>
        /// Created on first use and then reused for every later call.
        /// </summary>
        private static dynamic _imeHelper;

        private static string GetImeName()
        {
            if (_imeHelper == null)
            {
                _imeHelper = System.Runtime.InteropServices.Automation.AutomationFactory.CreateObject("EnhancedCOMTools.IMEHelper");
            }
            // The result is cast to string, so a non-string value from the COM call fails here.
            return (string)_imeHelper.GetIMEName();
        }

        /// <summary>
        /// 检查当前使用的输入法是否为微软拼音输入法
        /// </summary>
        /// <returns>微软拼音输入法返回true,否则返回false</returns>
        public static bool IsMsPinyinIme()
        {
            bool isMsPinyinIme = false;
            try
            {
                // Each operand calls GetIMEName on its own, so the COM object may be queried
                // twice.
                isMsPinyinIme = GetImeName().Contains("微软拼音") || GetImeName().Contains("美式键盘");
            }
            catch (Exception)
            {
                // Any failure, including creating the COM object, is reported as false.
                return isMsPinyinIme;
            }
            return isMsPinyinIme;
        }

    }
}
