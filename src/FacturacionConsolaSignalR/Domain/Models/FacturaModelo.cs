/*
 * Stores invoice-control records as JSON files in a per-system, per-branch folder and assigns
 * consecutive folios kept in that folder's folio.txt. The constructor creates the folder.
 * facturarControlFactura advances the folio and, when asked, calls
 * GuardarDatosFiscalesControlFactura to write the record.
 */
using System;
using System.IO;
using System.Text.Json;
using Common.Entities;
using Common.Response;

namespace Domain.Models
{
    public class FacturaModelo : IDisposable
    {
        private readonly string carpeta;

        public FacturaModelo(string sistema, int idSucursal, string ruta)
        {
            // The path is ruta/sistema/idSucursal, with the relative "datos" used when ruta is
            // null. CreateDirectory does nothing if the folder already exists.
            carpeta = Directory.CreateDirectory(Path.Combine(ruta ?? "datos", sistema, idSucursal.ToString())).FullName;
        }

        public Respuesta GuardarDatosFiscalesControlFactura(ControlFactura controlFactura)
        {
            // A second save with the same idControlFactura overwrites the earlier file.
            File.WriteAllText(Path.Combine(carpeta, controlFactura.idControlFactura + ".json"), JsonSerializer.Serialize(controlFactura));
            return new Respuesta() { Data = controlFactura, Exito = 1, Mensage = "Datos fiscales guardados" };
        }

        public Respuesta facturarControlFactura(ControlFactura controlFactura, bool guardar)
        {
            // 1) Tomar el siguiente folio de la sucursal
            string archivoFolio = Path.Combine(carpeta, "folio.txt");
            // A missing file gives folio 1, and a file holding 41 gives 42. int.Parse throws if
            // the text is not an integer.
            controlFactura.folio = (File.Exists(archivoFolio) ? int.Parse(File.ReadAllText(archivoFolio)) : 0) + 1;
            File.WriteAllText(archivoFolio, controlFactura.folio.ToString());

            // 2) Guardar el registro
            if (guardar)
            {
                GuardarDatosFiscalesControlFactura(controlFactura);
            }

            return new Respuesta() { Data = controlFactura, Exito = 1, Mensage = "Factura " + controlFactura.folio + " generada" };
        }

        public void Dispose()
        {
        }
    }
}
