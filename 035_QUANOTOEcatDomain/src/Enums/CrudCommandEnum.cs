/*
 * Names the four data operations, numbered 0 to 3 from Create.
 */
namespace QUANOTO.Ecat.Domain.Enums;

public enum CrudCommandEnum
{
    Create, Read, Update, Delete
}
