/*
 * Defines the data-capture model: input modes, the kind of row or task being captured, and capture
 * results. It also holds interfaces for a capture (ICaptura) with its readings, a captured item
 * (ICapturable) that points back to its capture, and depot and sector variants. ICapturable keeps
 * its in-progress readings in a Stack, so the latest reading is on top. The generic ICapturable<T>
 * adds a read-only property list and is the base for the depot and sector forms.
 */
using CAPATAZ.Modelo.Base.EntityFramework;
using CAPATAZ.Modelo.STK.Transaccion;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CAPATAZ.Modelo.DAQ
{
    public enum ModoDeInput
    {
        CargaManual = 0,
        StringList,
        BarCode,
        File,
        SerialPort
    }

    /// <summary>
    /// Values are explicit and grouped by tens, with paired rows sharing a ten (10/11, 21/22,
    /// 80/81), so adding members cannot renumber existing ones.
    /// </summary>
    public enum ObjectToCapture
    {
        Indeterminado = 0,
        RenglonRemCompras = 10,
        RenglonDevCompras = 11,
        RenglonTransfStkEnOrigen = 21,
        RenglonTransfStkEnDestino = 22,
        RenglonEgresoStk = 30,
        RenglonIngresoStk = 40,
        RenglonAjusteStk = 50,
        RenglonEstibacion = 60,
        RenglonPicking = 70,
        RenglonRemVentas = 80,
        RenglonDevVentas = 81,
        NovedadDeOT = 200,
        TareaDeOM = 300,
        TareaDeOS = 400
    }

    /// <summary>
    /// None is 0 and the other results start at 5, making Discard, Completed and Partial 5, 6 and
    /// 7.
    /// </summary>
    public enum CaptureResult
    {
        None,
        Discard = 5,
        Completed = 6,
        Partial = 7
    }

    [ComVisible(false)]
    public interface ICaptura
    {
        AdaptadorDeEntidad Adaptador { get; set; }
        bool CargaAutomatica { get; }
        bool CargaManual { get; }
        ICollection<ILectura> Lecturas { get; }
        string Nombre { get; set; }
        ObjectToCapture ObjectToCapture { get; set; }
    }

    [ComVisible(false)]
    public interface ICapturaEnDeposito : ICaptura
    {
        ICollection<IConfigDeCapturaEnDeposito> Configuraciones { get; }
        PerfilDeEdicionDeTStk PerfilDeEdicion { get; set; }
    }

    [ComVisible(false)]
    public interface ICapturable
    {
        ICaptura Captura { get; set; }
        CaptureResult CaptureResult { get; set; }
        DateTime Fecha { get; set; }
        Guid Guid { get; set; }
        Stack<ILecturaEnCurso> Lecturas { get; }
        string Log { get; set; }
        bool HasError { get; }
        string NombreTerminal { get; set; }
        string NombreUsuario { get; set; }
        Infraestructura.ProcesoCz ProcesoCz { get; set; }
        DateTime Capturada { get; }
    }

    /// <summary>
    /// T must itself be an ICapturable, and DetalleEnStock holds a collection of that same T.
    /// </summary>
    [ComVisible(false)]
    public interface ICapturableEnDeposito<T> : ICapturable<T> where T : ICapturable
    {
        STK.Articulo Articulo { get; set; }
        decimal Cantidad { get; set; }
        decimal Cantidad2 { get; set; }
        ICollection<T> DetalleEnStock { get; set; }
        STK.Deposito Deposito { get; set; }
        STK.Deposito DepositoDesde { get; set; }
        STK.Deposito DepositoHacia { get; set; }
        STK.TipoMovStk EntSal { get; set; }
        STK.Partida Partida { get; set; }
        decimal Precio { get; set; }
        STK.Serie Serie { get; set; }
        STK.TipoInternoMovStk TipoInterno { get; set; }
        UBI.Ubicacion Ubicacion { get; set; }
    }

    [ComVisible(false)]
    public interface ICapturableEnSector<T> : ICapturable<T> where T : ICapturable
    {
        IYD.Sector Sector { get; set; }
    }

    [ComVisible(false)]
    public interface ICapturable<T> : ICapturable 
            where T : ICapturable
    {
        IReadOnlyCollection<PropiedadCz<T>> Propiedades { get; set; }
    }
}
