namespace QUANOTO.Platform.Performance;

/// <summary> The value of a run, or the exception that stopped it. </summary>
internal sealed class Result<T>
{
	internal T? Value { get; private init; }
	internal Exception? Exception { get; private init; }
	internal bool HasException => Exception != null;

	internal static Result<T> Success(T value) => new() { Value = value };
	internal static Result<T> Failure(Exception exception) => new() { Exception = exception };
}
