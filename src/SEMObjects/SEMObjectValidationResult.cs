/*
 * Validation results whose constructor parses a CRLF-separated message into parallel code and
 * content arrays, plus concrete upload and download error kinds. It also defines the event
 * arguments that carry a set of results. The event arguments tally errors and warnings once, when
 * constructed, and filter Results lazily on each read of Errors or Warnings.
 */
namespace GarveRel.SEMObjects
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public abstract class SEMObjectValidationResult
    {
        /// <summary>
        /// Markers searched for within each message line: digits before ERROR_CODE become a code,
        /// and text after ERROR_CONTENT becomes content.
        /// </summary>
        private const string ERROR_CODE = "_code";
        private const string ERROR_CONTENT = "_content";

        protected SEMObjectValidationResult()
            : this(null)
        {
        }

        protected SEMObjectValidationResult(string message)
            : this(message, null, null)
        {
        }

        /// <summary>
        /// A null message leaves code and content null. Otherwise each array gets one slot per
        /// line, and slots for lines without a marker keep 0 or null. For example,
        /// "12_code\r\nabc_contentBad value" gives code [12, 0] and content [null, "Bad value"].
        /// </summary>
        protected SEMObjectValidationResult(string message, SEMObjectComponent semComponent, string propertyName)
        {
            this.Message = message;
            this.ValidateObject = semComponent;
            this.PropertyName = propertyName;
            if (message != null)
            {
                string[] lines = message.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                this.code = new int[lines.Length];
                this.content = new string[lines.Length];
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i].Contains(ERROR_CODE))
                    {
                        int codeIndex = lines[i].IndexOf(ERROR_CODE);
                        // Digits before the _code marker are parsed; a line whose start is not an
                        // integer keeps 0.
                        int.TryParse(lines[i].Substring(0, codeIndex), out this.code[i]);
                    }
                    if (lines[i].Contains(ERROR_CONTENT))
                    {
                        int contentIndex = lines[i].IndexOf(ERROR_CONTENT);
                        // Adding 8, the length of ERROR_CONTENT, starts the content right after
                        // the marker.
                        this.content[i] = lines[i].Substring(contentIndex + 8);
                    }
                }
            }
        }

        /// <summary>
        /// Left out of XML serialization. Because the setter is private, only the three-argument
        /// constructor sets it, and the shorter constructors leave it null.
        /// </summary>
        [XmlIgnore]
        public SEMObjectComponent ValidateObject { get; private set; }

        public long ID { get; set; }

        public int[] code { get; set; }

        public string[] content { get; set; }

        public string Message { get; set; }

        public string PropertyName { get; set; }

        public abstract ValidationResultType ResultType { get; }
    }

    /// <summary>
    /// Reports a fixed UploadError type. The parameterless constructor passes a null message, so no
    /// code or content is parsed.
    /// </summary>
    public class UploadError : SEMObjectValidationResult
    {
        public UploadError()
        {
        }

        public UploadError(string message)
            : base(message, null, null)
        {
        }

        public override ValidationResultType ResultType
        {
            get
            {
                return ValidationResultType.UploadError;
            }
        }
    }

    /// <summary>
    /// Same shape as UploadError but reports DownloadError.
    /// </summary>
    public class DownloadError : SEMObjectValidationResult
    {
        public DownloadError()
        {
        }

        public DownloadError(string message)
            : base(message, null, null)
        {
        }

        public override ValidationResultType ResultType
        {
            get
            {
                return ValidationResultType.DownloadError;
            }
        }
    }

    /// <summary>
    /// ResultsCount counts every result, but ErrorCount and WarningCount count only
    /// SEMObjectValidationError and SEMObjectValidationWarning instances. Since UploadError and
    /// DownloadError derive straight from SEMObjectValidationResult, they appear in ResultsCount
    /// alone.
    /// </summary>
    public class SEMObjectValidationEventArgs : CancelEventArgs
    {
        public SEMObjectValidationEventArgs()
        {
        }

        public SEMObjectValidationEventArgs(bool cancel)
            : base(cancel)
        {
        }

        public SEMObjectValidationEventArgs(bool cancel, System.Collections.Generic.IEnumerable<SEMObjectValidationResult> results)
            : base(cancel)
        {
            this.Results = results;
            // The counts come from one pass over results at construction. If results is a lazy
            // sequence, Errors and Warnings enumerate it again later, and the counts can then
            // differ from what they yield.
            if (results != null)
            {
                foreach (SEMObjectValidationResult result in results)
                {
                    this.ResultsCount++;
                    if (result is SEMObjectValidationError)
                    {
                        this.ErrorCount++;
                    }
                    else if (result is SEMObjectValidationWarning)
                    {
                        this.WarningCount++;
                    }
                }
            }
        }

        public int ErrorCount { get; private set; }

        public System.Collections.Generic.IEnumerable<SEMObjectValidationError> Errors
        {
            get
            {
                if (this.Results != null)
                {
                    foreach (SEMObjectValidationResult result in this.Results)
                    {
                        if (result is SEMObjectValidationError)
                        {
                            yield return (SEMObjectValidationError)result;
                        }
                    }
                }
                yield break;
            }
        }

        public System.Collections.Generic.IEnumerable<SEMObjectValidationResult> Results { get; private set; }

        public int ResultsCount { get; private set; }

        public int WarningCount { get; private set; }

        public System.Collections.Generic.IEnumerable<SEMObjectValidationWarning> Warnings
        {
            get
            {
                if (this.Results != null)
                {
                    foreach (SEMObjectValidationResult result in this.Results)
                    {
                        if (result is SEMObjectValidationWarning)
                        {
                            yield return (SEMObjectValidationWarning)result;
                        }
                    }
                }
                yield break;
            }
        }
    }
}
