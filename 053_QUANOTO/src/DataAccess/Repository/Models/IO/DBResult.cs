/*
 * Wraps a database call outcome as a code, a message and an untyped result object.
 */
namespace QUANOTO.DataAccess.Repository.Models.IO {

    public class DBResult {

        public DBResult() {

        }
        public DBResult(int resultCode, string message, object result = null) {
            ResultCode = resultCode;
            Message = message;
            Result = result;
        }

        public long ResultCode { get; set; }
        public string Message { get; set; }

        public object Result { get; set; }

        /// <summary>
        /// Gives Result typed as T, or null when Result is null or is not a T.
        /// </summary>
        public T Data<T>() where T : class {
            if (Result is T)
                return Result as T;
            else
                return null;
        }
    }

}
