/*
 * Stand-in for the SIAM provider framework's request and response models, which cannot be had
 * here: get and put directives, item responses and their disposition codes.
 */
using System.Collections.Generic;

namespace com.hp.siam.models
{
    /// <summary>Outcome of one item of a request.</summary>
    public enum ItemDispositionCode
    {
        Success = 0,
        UnknownName = 1,
        AccessDenied = 2,
        InvalidValue = 3,
        NotApplied = 7
    }

    /// <summary>Outcome of a whole request document.</summary>
    public enum DocumentDispositionCode
    {
        Success = 0,
        PartialSuccess = 1,
        Failure = 2
    }

    /// <summary>One item of a request document.</summary>
    public class SiamDirective
    {
        /// <summary>The text that describes each item code in a response.</summary>
        public static readonly Dictionary<ItemDispositionCode, string> ItemDispositionCodeDictionary = new Dictionary<ItemDispositionCode, string>
        {
            { ItemDispositionCode.Success, "Success" },
            { ItemDispositionCode.UnknownName, "Unknown setting name" },
            { ItemDispositionCode.AccessDenied, "Access denied" },
            { ItemDispositionCode.InvalidValue, "Value is not of the expected type" },
            { ItemDispositionCode.NotApplied, "Value is out of range or not available in the current mode" }
        };

        public string Name { get; set; }
    }

    /// <summary>A request to read the named setting.</summary>
    public class SiamGet : SiamDirective
    {
    }

    /// <summary>A request to write the named setting.</summary>
    public class SiamPut : SiamDirective
    {
        public string Value { get; set; }
    }

    public class SiamGetItemResponse
    {
        public string Name { get; set; }
        public int Code { get; set; }
        public string Value { get; set; }
        public string Info { get; set; }
        public string InterpretAs { get; set; }
    }

    public class SiamPutItemResponse
    {
        public string Name { get; set; }
        public int Code { get; set; }
        public string Info { get; set; }
    }

    public class SiamGetResponse
    {
        public List<SiamGetItemResponse> responses { get; set; }
    }

    public class SiamPutResponse
    {
        public List<SiamPutItemResponse> responses { get; set; }
    }
}
