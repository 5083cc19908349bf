namespace QUANOTO.Domain.Dtos
{
    /// <summary>
    /// One fan of an M2FanDto (M2FanDto.Fans); nothing reads its members yet.
    /// </summary>
    public class FanDto
    {
    }
}
