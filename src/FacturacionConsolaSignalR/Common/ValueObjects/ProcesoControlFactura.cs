/*
 * Process kinds an invoice-control record can carry in its proceso field.
 */
namespace Common.ValueObjects
{
    public enum ProcesoControlFactura
    {
        facturar,
        facturarConsolaSignalR
    }
}
