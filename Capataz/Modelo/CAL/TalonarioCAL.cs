/*
 * Talonario subtype adding Formulario; equality compares only TipoComp and Sucursal, ignoring
 * Formulario.
 */
namespace CAPATAZ.Modelo.CAL
{
    public class TalonarioCAL : Talonario
    {
        public string Formulario { get; set; }

        public override bool Equals(Talonario other) =>
            TipoComp == other.TipoComp && Sucursal == other.Sucursal;
    }
}
