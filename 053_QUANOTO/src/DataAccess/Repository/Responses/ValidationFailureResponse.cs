/*
 * Wraps a sequence of ValidationResponse entries, each pairing a property name with its message.
 */
namespace QUANOTO.DataAccess.Repository.Responses;

public class ValidationFailureResponse
{
    public IEnumerable<ValidationResponse> Errors { get; set; }
}
