/*
 * Types of picking-order series, grouped by source document and stored as a byte.
 */
namespace CAPATAZ.Modelo.UBI.OPic {
	public enum TiposDeTalonariosDeOrdenesDePicking:byte {

		DePedidos                    =1,

		DeOrdenesDeTrabajo			=2,

		DeOrdenesDeMantenimiento=3,

		DeOrdenesDeServicio=4,

		DeGuiaDeCarga        =11,
		DeProyecto        =21
	}
}
