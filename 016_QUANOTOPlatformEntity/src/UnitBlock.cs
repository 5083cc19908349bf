/*
 * Maps a UnitBlock table row for Entity Framework, linked by UnitBlockDetailId to its
 * UnitBlockDetail, plus an unmapped UnitBlockLocation kept only in memory.
 */
namespace QUANOTO.Platform.Entity
{
    [System.ComponentModel.DataAnnotations.Schema.Table("UnitBlock")]
    public class UnitBlock : BaseEntity
    {
        public int UnitBlockDetailId { get; set; }
        [System.ComponentModel.DataAnnotations.Required()]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string BlockType { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(250)]
        public string Description { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        public UnitBlockLocation UnitBlockLocation;
        public virtual UnitBlockDetail UnitBlockDetail { get; set; }
        public override string ToString()
        {
            // Id comes from BaseEntity; for example Id 3, detail 7 and block type Wall give "Id:
            // 3, DetailId: 7, BlockType: Wall".
            return (string.Format("Id: {0}, DetailId: {1}, {2}: {3}", Id, UnitBlockDetailId, "BlockType", BlockType));
        }
    }
}
