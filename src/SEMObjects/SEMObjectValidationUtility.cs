using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace GarveRel.SEMObjects
{
  /// <summary>
  /// Checks of text properties shared by the object validators. Lengths are counted as the
  /// search engines count them: in GB2312 bytes, so a Chinese character counts two.
  /// Each check returns null when the value passes, else the errors found.
  /// </summary>
  public static class SEMObjectValidationUtility
  {
    private static readonly Encoding CNEncoding = Encoding.GetEncoding("GB2312");

    /// <summary>
    /// A dotted IPv4 address; the last part may be "*" for a whole segment.
    /// </summary>
    public static readonly Regex IpRegex = new Regex(
      @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d|\*)$", RegexOptions.Compiled);

    /// <summary>
    /// Finds a character a Beidou keyword may not hold: keywords take only Chinese, letters,
    /// digits, space and "-", ".", "+", "/", "#".
    /// </summary>
    public static readonly Regex BeidouKeywordRegex = new Regex(@"[^a-zA-Z0-9\.\+\#\/\ \-一-龥]", RegexOptions.Compiled);

    /// <summary>
    /// The text value of propertyName must be between minLength and maxLength long (GB2312
    /// bytes); a minLength above 0 makes an empty value an error.
    /// </summary>
    public static IEnumerable<SEMObjectValidationResult> SimpleValidateTextFieldContainsCN(SEMObjectComponent semComponent, string propertyName, object propertyValue, int minLength, int maxLength)
    {
      string text = propertyValue == null ? string.Empty : propertyValue.ToString();
      int length = CNEncoding.GetByteCount(text);
      string name = semComponent.GetPropertyName(propertyName);

      if (length == 0 && minLength > 0)
      {
        return new SEMObjectValidationResult[] { new SEMObjectValidationError(SR.TextEmptyError(name), semComponent, propertyName) };
      }
      if (length < minLength || length > maxLength)
      {
        return new SEMObjectValidationResult[] { new SEMObjectValidationError(SR.TextFieldLengthError(name, maxLength), semComponent, propertyName) };
      }
      return null;
    }

    /// <summary>
    /// The text value of propertyName must not contain what the regular expression pattern finds; mark names it in the
    /// error.
    /// </summary>
    public static IEnumerable<SEMObjectValidationResult> NotContainValidateTextField(SEMObjectComponent semComponent, string propertyName, object propertyValue, string pattern, string mark)
    {
      string text = propertyValue == null ? string.Empty : propertyValue.ToString();
      if (Regex.IsMatch(text, pattern))
      {
        string name = semComponent.GetPropertyName(propertyName);
        return new SEMObjectValidationResult[] { new SEMObjectValidationError(SR.InvalidCharError(name, mark), semComponent, propertyName) };
      }
      return null;
    }
  }
}
