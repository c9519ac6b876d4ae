// Device console (no Android here): reads commands line by line from stdin and prints the phone's screen after each one.
using System;

namespace Consola
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            using (var dispositivo = new Dispositivo())
            {
                Console.WriteLine(dispositivo.Iniciar());
                string linea;
                while ((linea = Console.ReadLine()) != null)
                {
                    linea = linea.Trim();
                    if (linea.Length == 0 || linea.StartsWith("#")) continue;
                    if (linea == "quit") break;
                    Console.WriteLine("> " + linea);
                    Console.WriteLine(dispositivo.Ejecutar(linea));
                }
            }
            return 0;
        }
    }
}
