// Stand-in for the suite's platform (host): the Result type the module returns from every operation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Welririx.Core
{
    /// <summary>Severity of one result entry; everything from ValidationError up is a failure.</summary>
    public enum ResultSeverity
    {
        Success = 0,
        Info = 1,
        Warning = 2,
        ValidationError = 3,
        Error = 4,
        ERROR = Error,
        SystemError = 5,
        System = SystemError,
        Critical = 6,
        Fatal = 7,
        Abort = 8
    }

    /// <summary>Result codes the platform itself raises.</summary>
    public enum ResultValue : long
    {
        SUCCESS = 0,
        COMPONENT_NEW_CHILD = 30,
        NO_DATA_FOUND = 2001,
        COMPONENT_ERROR_INVALIDVALUE = 28011
    }

    /// <summary>Result codes of component validation, as numbered by the older platform.</summary>
    public enum JavaPort_OtherResultCodes : long
    {
        COMPONENT_ERRORREQUIRED = 28010,
        COMPONENT_ERRORINVALIDVALUE = 28011,
        COMPONENT_ERRORINVALIDRECORD = 28012,
        COMPONENT_ERRORNOTEFFECTIVE = 2029
    }

    /// <summary>Result codes of component operations.</summary>
    public enum ResultCode : long
    {
        ComponentAddFailed = 2031,
        ComponentUpdateFailed = 2032,
        ComponentDeleteFailed = 2033,
        OrbComponentInvalidDataType = 28013
    }

    /// <summary>One entry of a <see cref="Result"/>.</summary>
    public class ResultItem
    {
        public ResultItem(string source, long code, ResultSeverity severity, string message, Exception exception)
        {
            Source = source;
            Code = code;
            Severity = severity;
            Message = message ?? exception?.Message ?? "";
            Exception = exception;
        }

        public string Source { get; }
        public long Code { get; }
        public ResultSeverity Severity { get; }
        public string Message { get; }
        public Exception Exception { get; }

        public override string ToString()
        {
            return string.Format("[{0}] {1}: {2}", Code, Severity, Message);
        }
    }

    /// <summary>
    /// The outcome of an operation: a list of entries, successful while none is a failure.
    /// </summary>
    public class Result : IEnumerable<ResultItem>
    {
        public const long SuccessCode = 0;

        private readonly List<ResultItem> _items = new List<ResultItem>();

        public Result()
        {
        }

        public Result(long code, ResultSeverity severity, string message)
            : this(null, code, severity, message, null)
        {
        }

        public Result(long code, ResultSeverity severity, Exception exception)
            : this(null, code, severity, null, exception)
        {
        }

        public Result(long code, ResultSeverity severity, string message, Exception exception)
            : this(null, code, severity, message, exception)
        {
        }

        public Result(string source, long code, ResultSeverity severity, string message)
            : this(source, code, severity, message, null)
        {
        }

        public Result(string source, long code, ResultSeverity severity, Exception exception)
            : this(source, code, severity, null, exception)
        {
        }

        public Result(string source, long code, ResultSeverity severity, string message, Exception exception)
        {
            _items.Add(new ResultItem(source, code, severity, message, exception));
        }

        /// <summary>A new, empty successful result.</summary>
        public static Result Success
        {
            get { return new Result(); }
        }

        /// <summary>A successful result telling that a load found nothing.</summary>
        public static Result NoDataFound
        {
            get { return new Result((long)ResultValue.NO_DATA_FOUND, ResultSeverity.Warning, "No data found"); }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>The entry at an index; an empty result answers a success entry at 0.</summary>
        public ResultItem this[int index]
        {
            get
            {
                if (_items.Count == 0 && index == 0)
                    return new ResultItem(null, SuccessCode, ResultSeverity.Success, "", null);
                return _items[index];
            }
        }

        public bool IsSuccess
        {
            get { return _items.All(x => x.Severity < ResultSeverity.ValidationError); }
        }

        public bool HasFailed
        {
            get { return !IsSuccess; }
        }

        public bool IsNoDataFound
        {
            get { return _items.Any(x => x.Code == (long)ResultValue.NO_DATA_FOUND); }
        }

        /// <summary>Appends the entries of another result to this one and answers this one.</summary>
        public Result Add(Result other)
        {
            if (other != null && !ReferenceEquals(other, this))
                _items.AddRange(other._items);
            return this;
        }

        public static Result operator +(Result left, Result right)
        {
            var result = new Result();
            if (left != null)
                result._items.AddRange(left._items);
            if (right != null)
                result._items.AddRange(right._items);
            return result;
        }

        /// <summary>Throws a <see cref="ResultException"/> when the result has failed.</summary>
        public void Assert()
        {
            if (HasFailed)
                throw new ResultException(this);
        }

        /// <summary>The log level that writes results of the given severity and above.</summary>
        public static Logging.LogLevel GetLevel(ResultSeverity severity)
        {
            switch (severity)
            {
                case ResultSeverity.Success:
                    return Logging.LogLevel.Debug;
                case ResultSeverity.Info:
                    return Logging.LogLevel.Info;
                case ResultSeverity.Warning:
                    return Logging.LogLevel.Warn;
                default:
                    return Logging.LogLevel.Error;
            }
        }

        public IEnumerator<ResultItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>The messages of the entries, one a line.</summary>
        public string Description
        {
            get { return string.Join(Environment.NewLine, _items.Select(x => x.Message)); }
        }

        public override string ToString()
        {
            return Converter.ResultToString(this);
        }
    }

    /// <summary>Carries a failed <see cref="Result"/> as an exception.</summary>
    public class ResultException : Exception
    {
        public ResultException(Result result)
            : base(Converter.ResultToString(result), result.Select(x => x.Exception).FirstOrDefault(x => x != null))
        {
            Result = result;
        }

        public Result Result { get; }
    }
}
