/*
 * Decides whether an exception came from font creation and, if so, probes the known fonts and
 * shows a dialog naming any that fail, logging the case either way. The returned bool tells the
 * caller whether the exception was consumed here.
 */
using System;
using System.Windows.Forms;

namespace GarveRel.Shared
{
    public static class FontExceptionHandler
    {
        public static bool TryHandleException(Exception ex)
        {
            if(IsFontError(ex))
            {
                var errorFontNameList = CheckErrorFontTool.CheckNeedInstallFont();
                LogUtil.Error("捕获字体异常");
                if(errorFontNameList != null && errorFontNameList.Count > 0)
                {
                    LogUtil.Info("提示字体错误信息");
                    var form = new FontErrorForm();
                    form.SetFontNameList(errorFontNameList);
                    form.ShowDialog();
                }
                else
                {
                    LogUtil.Error("未知字体错误");
                    
                }
                // Returns true even when the probe found no failing font, so a font-looking error
                // still counts as handled.
                return true;
            }
            return false;
        }

        private static bool IsFontError(Exception ex)
        {
            foreach (var fontName in FontDefinition.AllFontNames)
            {
                if (ex.Message.Contains(fontName))
                {
                     return true;
                }
            }
            // Falls back to the stack trace text when the message names no known font; inner
            // exceptions are then checked recursively.
            if (ex.StackTrace.Contains("System.Drawing.Font.CreateNativeFont()"))
            {
                return true;
            }
            if (ex.InnerException != null)
            {
                return IsFontError(ex.InnerException);
            }
            return false;
        }
    }
}
