/*
 * Model lump row that pairs an id and definition id with a description, FS type and gen.
 */
namespace QUANOTO.EcatCloud.Application.Models
{
    public  class ModelLump
    {
        public int Id { get; set; }
        public string arg_modellumpdefinitionid { get; set; }
        public string Description { get; set; }        
        public string FSType { get; set; }       
        public string GEN { get; set; }

       
    }
}
