/*
 * Declares a class with a parameterless constructor and a StartProcess method, neither of which
 * contains any statements.
 */
namespace QUANOTO.Ecat.Orders.Data
{
    public class DataSynchronization
    {
        public DataSynchronization()
        {

        }

        public void StartProcess()
        {
        }
    }
}
