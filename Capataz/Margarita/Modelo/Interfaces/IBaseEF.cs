/*
 * Minimal entity contract: an integer key plus the row-version bytes used for optimistic
 * concurrency; IBaseMargarita extends it.
 */
#region referencias
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema; 
#endregion

namespace Margarita.Modelo.Interfaces
{
    public interface IBaseEF
    {
        int Id { get; set; }
        byte[] TimeStamp { get; set; }
    }


}
