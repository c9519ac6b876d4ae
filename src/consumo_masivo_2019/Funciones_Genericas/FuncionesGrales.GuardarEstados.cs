using SQLite;
using consumomasivo_masivo_2019.Entidades;
using System.Collections.Generic;
using System.Threading.Tasks;
using consumo_masivo_2019.ImportService;

namespace consumo_masivo_2019.Funciones_Genericas
{
    public partial class FuncionesGrales
    {
        #region Estados
        /// <summary>
        /// Saves server statuses locally, adding only descriptions not yet stored; existing rows
        /// are never updated. Returns "OK" or "Error" rather than throwing.
        /// </summary>
        public async Task<string> GuardarEstados(List<Mob_Estados> estado)
        {
            var db = contexto.CreateAsyncDB();
            try
            {
                // Creating the table first lets the save run on a fresh database.
                await db.CreateTableAsync<EntidadEstado>();

                foreach (var item in estado)
                {
                    // Duplicates are matched on Descripcion alone, so a status whose value or
                    // deleted flag changed is skipped.
                    int existe = await db.Table<EntidadEstado>().Where(z => z.Descripcion == item.DESCRIPCION).CountAsync();
                    if (existe == 0)
                    {
                        EntidadEstado nuevo = new EntidadEstado
                        {
                            Descripcion = item.DESCRIPCION,
                            Valor = item.VALOR.ToString(),
                            Borrado = item.BORRADO
                        };
                        await db.InsertAsync(nuevo);
                    }
                }

                return "OK";
            }
            catch
            {
                // Any failure ends the loop; rows already inserted stay.
                return "Error";
            }
        }
        #endregion
    }
}
