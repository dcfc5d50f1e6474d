/*
 * Exposes the shared library's localized texts as static members of SR. Each member passes a key
 * constant from the nested Keys_SR to one of its GetString overloads, which ask a single static
 * ResourceManager for that key in the culture held by Keys_SR. Members that take arguments also
 * format the text with string.Format. Setting SR.Culture writes straight through to the static
 * field in Keys_SR, so it changes every later lookup made by any caller.
 */
namespace GarveRel.Shared
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Localized text lookup for the shared library. Each member reads one resource key from
    /// Keys_SR (resource file SR.srt.resx).
    /// </summary>
    internal class SR
    {
        /// <summary>
        /// Keeps no value of its own: getting and setting go to Keys_SR.Culture, the field all
        /// lookups read.
        /// </summary>
        internal static CultureInfo Culture
        {
            get
            {
                return Keys_SR.Culture;
            }
            set
            {
                Keys_SR.Culture = value;
            }
        }

        /// <summary>
        /// The path goes in as the only element of the params array, so it fills placeholder {0} of
        /// the resource text; for a text "X {0}" and path "a.txt" the result is "X a.txt".
        /// </summary>
        internal static string CreateFileError(object path)
        {
            return Keys_SR.GetString(Keys_SR.CreateFileError, path);
        }

        /// <summary>
        /// The argument fills placeholder {0} of the message text, the same way as for
        /// CreateFileError.
        /// </summary>
        internal static string Error_ExceptionHandleService_Message(object newLine)
        {
            return Keys_SR.GetString(Keys_SR.Error_ExceptionHandleService_Message, newLine);
        }

        internal static string Error_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Error_Title);
            }
        }

        /// <summary>
        /// The message fills placeholder {0} of the text.
        /// </summary>
        internal static string Fatal_Error(object message)
        {
            return Keys_SR.GetString(Keys_SR.Fatal_Error, message);
        }

        internal static string Fatal_Error_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Fatal_Error_Title);
            }
        }

        internal static string FontError_Message
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.FontError_Message);
            }
        }

        internal static string FontError_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.FontError_Title);
            }
        }

        internal static string Progress_Button_Cancel
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Progress_Button_Cancel);
            }
        }

        internal static string Font_SimSun
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Font_SimSun);
            }
        }

        internal static string Font_Yahei
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Font_Yahei);
            }
        }

        internal static string Progress_Info_Wait
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Progress_Info_Wait);
            }
        }

        internal static string Workaround_Default_Feedback
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Workaround_Default_Feedback);
            }
        }

        internal static string Workaround_Post_Message
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Workaround_Post_Message);
            }
        }

        internal static string Workaround_Pre_Message
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Workaround_Pre_Message);
            }
        }

        internal static string Workaround_Title
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Workaround_Title);
            }
        }

        internal static string Workaround_btnNoText
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Workaround_btnNoText);
            }
        }

        internal static string Workaround_btnYesText
        {
            get
            {
                return Keys_SR.GetString(Keys_SR.Workaround_btnYesText);
            }
        }

        /// <summary>
        /// Holds the resource manager and key names behind SR. Every lookup uses the same _culture.
        /// </summary>
        internal class Keys_SR
        {
            /// <summary>
            /// The base name must match the name of the resources embedded in the assembly that
            /// holds SR. A lookup throws MissingManifestResourceException when neither the
            /// requested culture nor the neutral resources can be found under this name.
            /// </summary>
            internal static ResourceManager resourceManager = new ResourceManager("GarveRel.Shared.SR.srt", typeof(SR).Assembly);

            /// <summary>
            /// Null until Culture is set; a null culture makes ResourceManager use the calling
            /// thread's current UI culture.
            /// </summary>
            private static CultureInfo _culture;

            internal static CultureInfo Culture
            {
                get
                {
                    return _culture;
                }
                set
                {
                    _culture = value;
                }
            }

            /// <summary>
            /// Returns null when the key is found neither in the requested culture nor in any
            /// culture it falls back to.
            /// </summary>
            internal static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            /// <summary>
            /// When the key is missing, format is null and string.Format throws
            /// ArgumentNullException. A text with a placeholder index beyond the number of args, or
            /// with unbalanced braces, throws FormatException.
            /// </summary>
            internal static string GetString(string key, params object[] args)
            {
                string format = resourceManager.GetString(key, _culture);
                return string.Format(format, args);
            }

            /// <summary>
            /// Each constant's value equals its name, and it must also equal a key in the resource
            /// file: a renamed key returns null from the one-argument GetString and throws from the
            /// formatting one.
            /// </summary>
            internal const string CreateFileError = "CreateFileError";
            internal const string Error_ExceptionHandleService_Message = "Error_ExceptionHandleService_Message";
            internal const string Error_Title = "Error_Title";
            internal const string Fatal_Error = "Fatal_Error";
            internal const string Fatal_Error_Title = "Fatal_Error_Title";
            internal const string FontError_Message = "FontError_Message";
            internal const string FontError_Title = "FontError_Title";
            internal const string Progress_Button_Cancel = "Progress_Button_Cancel";
            internal const string Font_SimSun = "Font_SimSun";
            internal const string Font_Yahei = "Font_Yahei";
            internal const string Progress_Info_Wait = "Progress_Info_Wait";
            internal const string Workaround_Default_Feedback = "Workaround_Default_Feedback";
            internal const string Workaround_Post_Message = "Workaround_Post_Message";
            internal const string Workaround_Pre_Message = "Workaround_Pre_Message";
            internal const string Workaround_Title = "Workaround_Title";
            internal const string Workaround_btnNoText = "Workaround_btnNoText";
            internal const string Workaround_btnYesText = "Workaround_btnYesText";
        }
    }
}
