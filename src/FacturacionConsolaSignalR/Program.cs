/*
 * Reads an invoice-control object as JSON from the first command-line argument, runs it through
 * FacturaModelo and prints the resulting Respuesta as JSON on stdout. The exit code reports the
 * outcome: 2 when no argument is given, 1 when any exception escapes, and 0 otherwise, whatever
 * the response itself reports.
 */
using System;
using System.Text.Json;
using Domain.Models;
using Common.Response;

namespace FacturacionConsolaSignalR
{
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                // 1) Verificar que se reciban argumentos
                if (args.Length == 0)
                {
                    Console.Error.WriteLine("Falta el argumento JSON de entrada.");
                    return 2; // Código especial para argumento faltante
                }

                // Only the first argument is read, so the whole JSON must arrive as one quoted
                // argument; extra arguments are ignored.
                string jsonInput = args[0];

                // 2) Deserializar en ControlFactura
                var controlFactura = JsonSerializer.Deserialize<Common.Entities.ControlFactura>(jsonInput);

                // 3) Ejecutar la facturación
                Respuesta respuesta = EjecutarFacturacion(controlFactura);

                // 4) Retornar la respuesta como JSON por stdout
                var jsonResult = JsonSerializer.Serialize(respuesta);
                Console.WriteLine(jsonResult);

                return 0; // Éxito
            }
            catch (Exception ex)
            {
                // Errors go to stderr so stdout carries only the JSON result for the calling
                // process.
                Console.Error.WriteLine(ex.ToString());
                return 1; // Error
            }
        }

        private static Respuesta EjecutarFacturacion(Common.Entities.ControlFactura controlFactura)
        {
            Respuesta respuestaFinal = new Respuesta()
            {
                Data = controlFactura,
                Exito = 0,
                Mensage = ""
            };

            // The model is disposed after either branch, including when it throws.
            using (var modelo = new FacturaModelo(controlFactura.configuracion.sistema, controlFactura.idSucursalDestinoProceso, null))
            {
                // Only facturarConsolaSignalR stores fiscal data; every other proceso value goes
                // to full invoicing.
                if (controlFactura.proceso == Common.ValueObjects.ProcesoControlFactura.facturarConsolaSignalR)
                {
                    respuestaFinal = modelo.GuardarDatosFiscalesControlFactura(controlFactura);
                }
                else
                {
                    respuestaFinal = modelo.facturarControlFactura(controlFactura,true);
                }
            }

            return respuestaFinal;
        }
    }
}
