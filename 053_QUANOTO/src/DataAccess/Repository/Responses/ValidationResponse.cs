/*
 * One validation message paired with the name of the property it concerns.
 */
namespace QUANOTO.DataAccess.Repository.Responses;

public class ValidationResponse
{
    public string PropertyName { get; set; }
    public string Message { get; set; }
}
