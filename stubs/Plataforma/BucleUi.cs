// Stand-in host (no Android here): the single UI thread and its message loop, as the phone's main looper.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace Plataforma
{
    /// <summary>
    /// One UI thread with its own SynchronizationContext: awaits, RunOnUiThread and the
    /// web-service Completed events come back here. It also tells when the app is idle.
    /// </summary>
    internal sealed class BucleUi : SynchronizationContext
    {
        readonly BlockingCollection<Action> cola = new BlockingCollection<Action>();
        readonly Stopwatch reloj = Stopwatch.StartNew();
        long ultimoMovimiento;
        int operacionesPendientes;
        int ejecutando;
        internal Thread Hilo;

        internal void Arrancar()
        {
            var listo = new ManualResetEventSlim();
            Hilo = new Thread(() =>
            {
                SetSynchronizationContext(this);
                Android.OS.Looper.MainLooper = new Android.OS.Looper(Java.Lang.Thread.CurrentThread());
                listo.Set();
                foreach (var accion in cola.GetConsumingEnumerable())
                {
                    Interlocked.Increment(ref ejecutando);
                    try { accion(); }
                    catch (Exception e) { Telefono.Fallo(e); }
                    finally { Interlocked.Decrement(ref ejecutando); Marcar(); }
                }
            });
            Hilo.IsBackground = true;
            Hilo.Name = "UI";
            Hilo.Start();
            listo.Wait();
        }

        internal void Detener() => cola.CompleteAdding();

        internal bool EnHilo => Thread.CurrentThread == Hilo;

        void Marcar() => Interlocked.Exchange(ref ultimoMovimiento, reloj.ElapsedMilliseconds);

        public override void Post(SendOrPostCallback d, object state)
        {
            Marcar();
            if (!cola.IsAddingCompleted) cola.Add(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (EnHilo) { d(state); return; }
            Exception error = null;
            using (var hecho = new ManualResetEventSlim())
            {
                Post(_ => { try { d(state); } catch (Exception e) { error = e; } finally { hecho.Set(); } }, null);
                hecho.Wait();
            }
            if (error != null) throw new InvalidOperationException(error.Message, error);
        }

        public override void OperationStarted() { Interlocked.Increment(ref operacionesPendientes); Marcar(); }

        public override void OperationCompleted() { Interlocked.Decrement(ref operacionesPendientes); Marcar(); }

        public override SynchronizationContext CreateCopy() => this;

        static int HilosOcupados()
        {
            ThreadPool.GetMaxThreads(out int max, out _);
            ThreadPool.GetAvailableThreads(out int libres, out _);
            return max - libres;
        }

        /// <summary>Busy pool threads now; the caller passes it back to EsperarQuietud as the baseline.</summary>
        internal static int OcupadosAhora() => HilosOcupados();

        /// <summary>
        /// Waits until the queue is empty, nothing runs, no async operation is pending, no more pool
        /// threads are busy than at the start, and all has stayed so for the quiet period; or the cap.
        /// </summary>
        internal void EsperarQuietud(int quietudMs, int maximoMs, int ocupadosBase)
        {
            var inicio = reloj.ElapsedMilliseconds;
            Marcar();
            while (reloj.ElapsedMilliseconds - inicio < maximoMs)
            {
                bool ocupado = cola.Count > 0 || Volatile.Read(ref ejecutando) > 0
                    || Volatile.Read(ref operacionesPendientes) > 0 || HilosOcupados() > ocupadosBase;
                if (ocupado) Marcar();
                else if (reloj.ElapsedMilliseconds - Interlocked.Read(ref ultimoMovimiento) >= quietudMs) return;
                Thread.Sleep(10);
            }
        }
    }
}
