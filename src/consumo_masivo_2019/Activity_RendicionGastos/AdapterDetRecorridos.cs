/*
 * Supplies a list adapter with one row per route entry for a given store and date. The constructor
 * fetches detail rows through FuncionesGrales.Get_Detalle_Recorridos and turns each into an item
 * labelled with its chain and local descriptions. GetView then writes that label into a reused or
 * newly inflated row layout. The items list is filled once, at construction.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;
using consumo_masivo_2019.Entidades;
using System;
using Android.OS;
using Android.Views.InputMethods;
using Android.Content.PM;
using Android.Graphics;
using System.Xml.Serialization;
using Android.Runtime;
using Android.Database;
using Android.Provider;

using consumo_masivo_2019.Funciones_Genericas;
using SQLite;


namespace consumo_masivo_2019.Activity_RendicionGastos
{
    public class AdapterDetRecorridos : BaseAdapter
    {
        private Activity context;
        private string Camara, Tc25, Tablet;
        private string tienda;
        private FuncionesGrales fgral = new FuncionesGrales();

        public AdapterDetRecorridos(Activity context, string idtienda,string fecha)
        {
            this.context = context;
            try
            {
                this.Camara = fgral.MenuCamara();
                this.Tc25 = fgral.MenuTC25();
                this.Tablet = fgral.MenuTablet();
                this.tienda = idtienda;

                // A null idtienda makes Trim throw, and the catch below passes that exception out
                // of the constructor, so no adapter is built.
                List<EntidadRelacionTiendaGrupo> dat = fgral.Get_Detalle_Recorridos(tienda.Trim(),fecha);
                foreach (var Ent in dat)
                {
                    EntidadLstDetRecorridos oItem = new EntidadLstDetRecorridos();
                    // For example, DesCadena "Norte" and DescLocal "Centro" give the label "Norte
                    // - Centro".
                    oItem.Recorrido = Ent.DesCadena + " - "  + Ent.DescLocal;
                    items.Add(oItem);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Field initializers run before the constructor body, so this list already exists when the
        /// loop above adds to it.
        /// </summary>
        public List<EntidadLstDetRecorridos> items = new List<EntidadLstDetRecorridos>();

        public override int Count
        {
            get { return items.Count(); }
        }

        /// <summary>
        /// Returns the position itself rather than the entry; GetRecorridos gives the entry.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// A position outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public EntidadLstDetRecorridos GetRecorridos(int position)
        {
            return items[position];
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            // A recycled convertView is reused as is; otherwise the row is inflated with no
            // parent.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ListaDetalleRecorridos, null);

            var txtRecorrido = view.FindViewById(Resource.Id.txtDetRecorrido) as TextView;

            txtRecorrido.SetText(item.Recorrido, TextView.BufferType.Editable);
           
            return view;
        }
    }
}
