/*
 * Names the kinds of post; without explicit values, members number from zero in declaration order,
 * so ModelObject = 0.
 */
namespace QUANOTO.DataAccess.Repository.Models.CRMModels.Models
{
    public enum PostTypeEnum
    {
        ModelObject,
        StringContent,
        DeleteContent,
        WorkingDTO,
        HistoricDTO,
        UpdateWorkingDTO,
        UpdateHistoricDTO,
        EcatUserDTO,
        PostTelemetry
    }
}
