/*
 * Adds an insertion timestamp and the inserting user's name to the filler fields of IBaseCzOld.
 */
using System;

namespace CAPATAZ.Modelo.Base
{
    public interface IBaseCz : IBaseCzOld
    {
        DateTime Insertado { get; set; }
        string UsuarioInserto { get; set; }
    }
}
