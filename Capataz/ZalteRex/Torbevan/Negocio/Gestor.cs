/*
 * Computes once, from a reference date, the current and previous month ends and two cutoffs twelve
 * and twenty-four months before the previous month end. It also builds a price store for that
 * date, whose own date is exposed as FechaPrecios. None of these values change after construction.
 */
using ZalteRex.Torbevan.Datos;
using ZalteRex.Torbevan.Modelo;
using System;

namespace ZalteRex.Torbevan.Negocio
{
    public class Gestor
    {
        #region CONSTRUCTOR

        public Gestor(DateTime fecha)
        {
            FechaDeReferencia = fecha;
            FinMesAnterior = fecha.AddDays(-fecha.Day);
            // Adding a month and then subtracting that month's day gives the last day of the
            // current month, even from day 31, because AddMonths clamps to the shorter month's
            // last day.
            FinMesActual = fecha.AddMonths(1).AddDays(-fecha.AddMonths(1).Day);
            FechaLimiteActualizacion = FinMesAnterior.AddMonths(-12);
            FechaLimiteActualizCaida = FechaLimiteActualizacion.AddMonths(-12);
            CrudPrecios = new CrudPreciosBase(fecha);
            FechaPrecios = CrudPrecios.Fecha;
        }

        #endregion CONSTRUCTOR

        #region PROPIEDADES

        protected CrudPreciosBase CrudPrecios { get; }

        public DateTime FechaDeReferencia { get; }

        public DateTime FechaLimiteActualizacion { get; }

        public DateTime FechaLimiteActualizCaida { get; }

        public DateTime FechaPrecios { get; }

        public DateTime FinMesActual { get; }

        public DateTime FinMesAnterior { get; }

        #endregion PROPIEDADES
    }
}
