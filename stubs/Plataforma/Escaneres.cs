// Stand-in for ZXing.Net.Mobile's MobileBarcodeScanner and Zebra's EMDK barcode API (no Android here): the console types the scanned code.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Plataforma;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        /// <summary>
        /// The body is empty; ZXing.Net.Mobile needs this call to set up its Android camera
        /// scanning, and this stub has no camera.
        /// </summary>
        public static void Initialize(Android.App.Application app) { }

        public string TopText { get; set; }
        public string BottomText { get; set; }

        /// <summary>Waits for the console's `scan CODE` (or null when the user goes back).</summary>
        public Task<ResultadoEscaneo> Scan()
        {
            var espera = new TaskCompletionSource<ResultadoEscaneo>(TaskCreationOptions.RunContinuationsAsynchronously);
            Telefono.EscaneoPendiente = espera;
            return espera.Task;
        }
    }
}

namespace Symbol.XamarinEMDK
{
    public class EMDKManager : Java.Lang.Object
    {
        EMDKManager() : base(null) { }

        /// <summary>Opens at once: OnOpened comes after the caller returns.</summary>
        public static EMDKResults GetEMDKManager(Context context, IEMDKListener listener)
        {
            var manager = new EMDKManager();
            Telefono.Publicar(() => listener.OnOpened(manager));
            return new EMDKResults(EMDKResults.STATUS_CODE.Success);
        }

        public Java.Lang.Object GetInstance(FEATURE_TYPE featureType) => new Barcode.BarcodeManager();

        public void Release() { }

        public void Release(FEATURE_TYPE featureType) { }

        public interface IEMDKListener
        {
            void OnOpened(EMDKManager emdkManager);
            void OnClosed();
        }

        public enum FEATURE_TYPE
        {
            Barcode = 0,
        }
    }

    public class EMDKResults
    {
        internal EMDKResults(STATUS_CODE codigo) { StatusCode = codigo; }

        public STATUS_CODE StatusCode { get; }

        public enum STATUS_CODE
        {
            Success = 0,
            Failure = 1,
        }
    }
}

namespace Symbol.XamarinEMDK.Barcode
{
    public class BarcodeManager : Java.Lang.Object
    {
        internal BarcodeManager() : base(null) { }

        public IList<ScannerInfo> SupportedDevicesInfo => new List<ScannerInfo> { new ScannerInfo() };

        public Scanner GetDevice(DeviceIdentifier deviceIdentifier) => new Scanner();

        public enum DeviceIdentifier
        {
            Default = 0,
        }
    }

    public class ScannerInfo
    {
        internal ScannerInfo() { }
        public string FriendlyName => "2D Barcode Imager";
        public bool IsDefaultScanner => true;
    }

    /// <summary>The TC25 trigger: the console's `scan CODE` raises Data off the UI thread, then Status Idle.</summary>
    public class Scanner
    {
        internal Scanner() { }

        public event EventHandler<DataEventArgs> Data;
        public event EventHandler<StatusEventArgs> Status;

        public bool IsEnabled { get; private set; }
        public bool IsReadPending { get; private set; }

        public void Enable()
        {
            IsEnabled = true;
            Telefono.EscanerEmdk = this;
            Task.Run(() => Inactivo());
        }

        public void Disable()
        {
            IsEnabled = false;
            IsReadPending = false;
            if (Telefono.EscanerEmdk == this) Telefono.EscanerEmdk = null;
        }

        public void Read() => IsReadPending = true;

        /// <summary>
        /// Each call returns a fresh config with every decoder disabled, and SetConfig discards
        /// what it is given, so decoder settings never take effect; on EMDK GetConfig returns the
        /// scanner's current settings and SetConfig applies them.
        /// </summary>
        public ScannerConfig GetConfig() => new ScannerConfig();

        public void SetConfig(ScannerConfig config) { }

        void Inactivo() => Status?.Invoke(this, new StatusEventArgs(new StatusData(StatusData.ScannerStates.Idle)));

        /// <summary>
        /// Data is raised whether or not Read was called and whether or not the scanner is enabled;
        /// on EMDK a scan delivers data only while a read is pending on an enabled scanner.
        /// </summary>
        internal void Leer(string codigo) => Task.Run(() =>
        {
            IsReadPending = false;
            Data?.Invoke(this, new DataEventArgs(new ScanDataCollection(codigo)));
            Inactivo();
        });

        public class DataEventArgs : EventArgs
        {
            internal DataEventArgs(ScanDataCollection datos) { P0 = datos; }
            public ScanDataCollection P0 { get; }
        }

        public class StatusEventArgs : EventArgs
        {
            internal StatusEventArgs(StatusData estado) { P0 = estado; }
            public StatusData P0 { get; }
        }
    }

    public enum ScannerResults
    {
        Success = 0,
    }

    public class ScanDataCollection
    {
        readonly string codigo;
        internal ScanDataCollection(string codigo) { this.codigo = codigo; }

        public ScannerResults Result => ScannerResults.Success;

        public IList<ScanData> GetScanData() => new List<ScanData> { new ScanData(codigo) };

        public class ScanData
        {
            internal ScanData(string data) { Data = data; }
            public string Data { get; }
        }
    }

    public class StatusData
    {
        internal StatusData(ScannerStates state) { State = state; }
        public ScannerStates State { get; }

        public enum ScannerStates
        {
            Idle = 0,
        }
    }

    public class ScannerConfig
    {
        internal ScannerConfig() { }

        public DecoderParameters DecoderParams { get; } = new DecoderParameters();

        public class DecoderParameters
        {
            internal DecoderParameters() { }
            public Decoder Ean8 { get; } = new Decoder();
            public Decoder Ean13 { get; } = new Decoder();
            public Decoder Code39 { get; } = new Decoder();
            public Decoder Code128 { get; } = new Decoder();
        }

        public class Decoder
        {
            internal Decoder() { }
            public bool Enabled { get; set; }
        }
    }

    public class ScannerException : Exception
    {
        internal ScannerException(string message) : base(message) { }
    }
}
