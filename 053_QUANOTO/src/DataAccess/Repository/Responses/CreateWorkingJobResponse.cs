/*
 * Response type with no members, so an instance carries no data.
 */
namespace QUANOTO.DataAccess.Repository.Responses;

public class CreateWorkingJobResponse
{
}
