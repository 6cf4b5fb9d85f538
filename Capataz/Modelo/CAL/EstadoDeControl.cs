/*
 * Quality-control state enums: a plain ControlEstado, a byte flag set EstadoDeControl with
 * three-letter codes, and EstadoDeTransaccion, which runs from Informada = 0 to Desconocida = 5.
 */
using System;
using System.ComponentModel;

namespace CAPATAZ.Modelo.CAL
{
    public enum ControlEstado : byte
    {
        Ninguno = 0,
        Elaboracion,
        Ventas
    }

    [Flags]
    public enum EstadoDeControl : byte
    {
        [Description("")]
        Ninguno = 0,
        [Description("PEN")]
        Pendiente = 1,
        [Description("LIB")]
        Liberado = 2,
        [Description("LIR")]
        LiberadoConRestriccion = 4,
        [Description("BLO")]
        Bloqueado = 8,
        [Description("ALL")]
        Todos = 255,
    }

    public enum EstadoDeTransaccion
    {
        [Description("INF")] Informada = 0,
        [Description("ANU")] Anulada,
        [Description("CON")] Confirmada,
        [Description("ALE")] Alertada,
        [Description("CAR")] Cargada,
        [Description("DES")] Desconocida
    }
}
