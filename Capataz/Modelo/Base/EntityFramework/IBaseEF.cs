/*
 * Minimal entity contract: an integer Id plus a TimeStamp byte array.
 */
namespace CAPATAZ.Modelo.Base.EntityFramework
{
    public interface IBaseEF
    {
        int Id { get; set; }
        byte []TimeStamp { get; set; }
    }
}
