namespace GarveRel.Search.AdManagement
{
    using System;
    using System.Reflection;

    /// <summary>
    ///    ×Ô¶¯Éú³ÉµÄÇ¿Àà¡£ÒÔÌáÒé×¢ÊÍÌæ»»¡£
    /// 
    //     Type: strong
    //     Resource Culture: Neutral
    //     File Version 2.0
    /// </summary>
    internal partial class SR
    {
        internal partial class Keys_SR
        {
            /// <summary>
            ///    ¹¹ÔìÒ»¸öÇ¿Àà¡£ÒÔÌáÒé×¢ÊÍÌæ»»¡£
            /// </summary>
            public Keys_SR()
            {
            }

            /// <summary>
            ///    »ñÈ¡´ËÀà½ÓÊÕµÄ»º´æ×ÊÔ´ Á÷¡£Ò»°ãÇé¿öÏÂ£¬´ËÏîÔÚÖØÐÂ¸½¼Óºó¼´²»ÔÙÐèÒªÉìÕÅ×ÊÔ´Á÷µÄÃüÃû¡£ÒÔÌáÒé×¢ÊÍÌæ»»¡£
            /// </summary>
            internal static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("GarveRel.Search.AdManagement.SR.srt", typeof(SR).Assembly);

            /// <summary>
            ///    »ñÈ¡»òÉèÖÃÈ«¾Ö×ÊÔ´ ¶ÔÏó Ê¹ÓÃµÄ CultureInfo ¡£Ò»°ãÇé¿öÏÂ£¬´ËÏîÔÚÖØÐÂ¸½¼Óºó¼´²»ÔÙÐèÒªÉìÕÅ×ÊÔ´Á÷µÄÃüÃû¡£ÒÔÌáÒé×¢ÊÍÌæ»»¡£
            /// </summary>
            internal static System.Globalization.CultureInfo Culture
            {
                set
                {
                    _culture = value;
                }

                get
                {
                    return _culture;
                }
            }


            /// <summary>
            ///    »ñÈ¡¾Ö²¿»¯×Ö·û´®¡£ÒÔÌáÒé×¢ÊÍÌæ»»¡£
            /// </summary>
            internal static string GetString(string key)
            {
                return resourceManager.GetString(key, _culture);
            }

            /// <summary>
            ///    Ê¹ÓÃÐÂµÄ×Ö·û´®ÖÐµÄ²ÎÊýÀ©Õ¹¾Ö²¿»¯×Ö·û´®¡£ÒÔÌáÒé×¢ÊÍÌæ»»¡£
            /// </summary>
            internal static string GetString(string key, params object[] args)
            {
                string result = resourceManager.GetString(key, _culture);
                result = string.Format(result, args);
                return result;
            }


            private static System.Globalization.CultureInfo _culture = null;
        }

    }
}
