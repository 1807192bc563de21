/*
 * Defines the invoice-control record that FacturaModelo serializes to JSON and stamps with a
 * per-branch folio.
 */
using Common.ValueObjects;

namespace Common.Entities
{
    public class ControlFactura
    {
        public int idControlFactura { get; set; }
        public Configuracion configuracion { get; set; }
        public int idSucursalDestinoProceso { get; set; }
        public ProcesoControlFactura proceso { get; set; }
        /// <summary>
        /// Set by facturarControlFactura; the first folio for a branch is 1.
        /// </summary>
        public int folio { get; set; }
    }

    public class Configuracion
    {
        public string sistema { get; set; }
    }
}
