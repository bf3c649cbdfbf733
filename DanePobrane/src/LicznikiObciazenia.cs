/*
 * Keeps two shared static performance counters, one for total processor time and one for available
 * memory in megabytes, and turns their readings into short text. Start creates them only when a
 * Mem.sem file sits in the program's startup folder, and PrzelaczPerformanceCounter switches both
 * on or off together. While the counters are absent, podajCPU and podajRAM return an empty string.
 * Before each toggle, the private SystemEvents handler table is read through reflection, and a
 * message box lists handlers bound to a Windows Forms context on another thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Reflection;
using System.ServiceProcess;
using System.Collections;

namespace DanePobrane
{
  public class LicznikiObciazenia
  {
    /// <summary>
    /// A null counter means it is switched off, and every reader checks for null before sampling.
    /// </summary>
    public static PerformanceCounter perfcountCPU;
    public static PerformanceCounter perfcountRAM = null;

    /// <summary>
    /// Utwórz liczniki
    /// </summary>
    public static void StworzPerformanceCounter()
    {
      if (perfcountCPU == null)
      {
        perfcountCPU = new PerformanceCounter("Processor", "% Processor Time", "_Total");
      }
      if (perfcountRAM == null)
      {
        perfcountRAM = new PerformanceCounter("Memory", "Available MBytes");
      }
    }

    /// <summary>
    /// Usuń liczniki
    /// </summary>
    public static void UsunPerformanceCounter()
    {
      if (perfcountCPU != null)
      {
        perfcountCPU.Dispose();
        perfcountCPU = null;
      }
      if (perfcountRAM != null)
      {
        perfcountRAM.Dispose();
        perfcountRAM = null;
      }
    }

    /// <summary>
    /// Przełącz liczniki - jeśli jest włączone - wyłącz a jeśli jest aż właącz
    /// </summary>
    public static void PrzelaczPerformanceCounter()
    {
      // The handler check runs on every toggle, before the counters change, and its exception for
      // an entry without a context stops the toggle.
      CheckSystemEventsHandlersForFreeze();

      // Creation happens only when both counters are null, so if just one exists the else branch
      // disposes it and both end up off.
      if (perfcountRAM == null && perfcountCPU == null)
      {
        StworzPerformanceCounter();
      }
      else
      {
        UsunPerformanceCounter();
      }
    }

    /// <summary>
    /// Uruchom liczniki, jeśli w katalogu programu istnieje plik Mem.sem
    /// </summary>
    public static void Start()
    {
      if (File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, "Mem.sem")))
      {
        StworzPerformanceCounter();
      }
    }

    /// <summary>
    /// Odczytaj wartość CPU
    /// </summary>
    /// <returns></returns>
    public static string podajCPU()
    {
      if (perfcountCPU != null)
      {
        // The percentage is rounded and padded to at least two digits, so 7.6 gives "08%" and 100
        // gives "100%". The first sample of a new counter is 0, because a rate needs two readings.
        return ((int)Math.Round(perfcountCPU.NextValue())).ToString("D2") + "%";
      }
      return String.Empty;
    }

    /// <summary>
    /// Odczytaj wartość RAM
    /// </summary>
    /// <returns></returns>
    public static string podajRAM()
    {
      if (perfcountRAM != null)
      {
        // Collections and waits run before measuring, and GetTotalMemory(true) collects again, so
        // the byte count reflects only objects that are still reachable.
        GC.Collect();
        GC.WaitForFullGCApproach();
        GC.WaitForPendingFinalizers();
        GC.WaitForFullGCComplete();
        GC.Collect();

        long total = GC.GetTotalMemory(true);
        // The result joins managed heap bytes and available megabytes, e.g. "12,345,678B/4,096MB",
        // with group separators taken from the current culture.
        string ramu = String.Format("{0:n0}", total) + "B";
        ramu = ramu + "/" + String.Format("{0:n0}", perfcountRAM.NextValue()) + "MB";

        return ramu;
      }
      return String.Empty;
    }

    public static void CheckSystemEventsHandlersForFreeze()
    {
      string sWynik = string.Empty;

      // for all .Net versions 
      object _handlers = typeof(SystemEvents)
          .GetField("_handlers", BindingFlags.Static | BindingFlags.NonPublic)
          .GetValue(null);

      object values = _handlers.GetType()
          .GetProperty("Values").GetValue(_handlers, null);

      foreach (object eventHandlerEntryList in (IEnumerable)values)
      {
        foreach (object eventHandlerEntry in eventHandlerEntryList as IEnumerable)
        {
          object lastSyncContext = eventHandlerEntry
              .GetType()
              .GetField("_syncContext", BindingFlags.Instance | BindingFlags.NonPublic)
              .GetValue(eventHandlerEntry);
          // One entry without a synchronization context aborts the whole check instead of being
          // skipped.
          if (lastSyncContext == null)
          {
            throw new Exception("syncContext missing");
          }

          if (lastSyncContext is WindowsFormsSynchronizationContext)
          {
            var destinationThreadContext = lastSyncContext
                .GetType()
                .GetField("destinationThreadRef", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(lastSyncContext) as WeakReference;

            // Only a context whose target thread is still alive and has a managed id other than 1
            // is reported, as one "Type.Method -> id,name" line.
            if (destinationThreadContext.IsAlive)
            {
              var destinationThread = destinationThreadContext.Target as Thread;

              if (destinationThread.ManagedThreadId != 1)
              {
                var eventHandler = (Delegate)eventHandlerEntry
                    .GetType()
                    .GetField("_delegate", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(eventHandlerEntry);

                sWynik = sWynik + string.Format("{0}.{1} -> {2},{3}\r\n",
                    eventHandler.Method.DeclaringType,
                    eventHandler.Method.Name,
                    destinationThread.ManagedThreadId,
                    destinationThread.Name);
              }
            }
          }
        }
      }

      // The message box appears only when at least one handler was listed.
      if (sWynik.Length > 0)
      {
        sWynik = "SystemEvents could freeze app due to wrong thread \r\n" + sWynik;
        MessageBox.Show(sWynik);
      }
    }
  }
}
