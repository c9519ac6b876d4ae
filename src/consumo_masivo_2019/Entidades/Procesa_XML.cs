/*
 * Keeps app-wide mutable state in static fields under three nested static classes, so every reader
 * and writer shares one copy for the life of the process. Nothing here resets or guards these
 * fields, and only now computes its value.
 */
using System;
using consumomasivo_masivo_2019.Entidades;

namespace consumo_masivo_2019.Entidades
{
    /// <summary>
    /// Valores compartidos del relevamiento por clave (SITC) que usa FuncionesGrales.RelevaClaveYDetalles.
    /// </summary>
    public static class Procesa_XML
    {
        public static class Variables
        {
            public static bool tomaCuasifaltante;
            /// <summary>
            /// This is not a stored time: each read returns a fresh DateTime.Now, so two reads can
            /// differ.
            /// </summary>
            public static DateTime now => DateTime.Now;
            public static string movimientoSITCPrecio;
            public static string movimientoSITCFrenteProducto;
            public static string movimientoSITCVencimientos;
            public static string movimientoSITCLote;
        }

        public static class GrabadoLocal
        {
            public static string grabado;
        }

        public static class con_RelCuasifaltanteEscaneado
        {
            public static int cant;
            public static string muestra;
            public static EntidadCuasifaltante eRelev;
            public static EntidadCuasifaltante cuasifaltante;
        }
    }
}
