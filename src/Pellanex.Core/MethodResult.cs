/*
 * Plain result holders that pair a success flag with a value; MethodStringResult and
 * MethodIntResult fix the type that MethodResult<T> leaves open, and IntegerResult carries the
 * same pair as a validation result.
 */
namespace Pellanex.Core
{
    public class MethodResult<T> : IMethodResult<T>
    {
        public bool IsSuccess {get; set;}
        public T Result { get; set; }
    }

    public class MethodStringResult : IMethodResult<string>
    {
         public bool IsSuccess {get; set;}
        public string Result { get; set; }
    }

    public class MethodIntResult : IMethodResult<int>
    {
        public bool IsSuccess {get; set;}
        public int Result { get; set; }
    }

    public class IntegerResult : IValidationResult
    {
        public bool IsSuccess {get; set;}
        public int Result {get; set;}
    }
}
