/*
 * Keeps at most one one-shot System.Timers.Timer per Type key in a static dictionary, so a type
 * can schedule, start, stop and replace a single delayed callback. SetTick builds a timer and
 * registers it under the lock, StartTick and StopTick look it up, and CloseTick removes and
 * disposes it.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace GarveRel.Shared {

  public static class TimerInvoker {

    static TimerInvoker(){
      lockMe = new object();
      timers = new Dictionary<Type, Timer>();
    }


    static Dictionary<Type, Timer> timers = null;
    static object lockMe = null;

    public static Timer SetTick(Type type, int interval , Delegate callback, object[] args){
      ElapsedEventHandler nextTimeTick = new ElapsedEventHandler(
        delegate(object sender, ElapsedEventArgs e) { 
        // Runs on a thread-pool thread. DynamicInvoke wraps any exception the callback throws in a
        // TargetInvocationException.
        callback.DynamicInvoke(args);
        }
      );

      Timer timer = new Timer(interval);
      timer.AutoReset = false;
      timer.Elapsed += nextTimeTick;

      lock(lockMe){
        // Disposes any earlier timer for this type first, so Add never meets a duplicate key.
        CloseTick(type);
        timers.Add(type, timer);
      }

      return timer;
    }

    public static void StartTick(Type type){
      // Throws KeyNotFoundException unless SetTick has registered this type.
      Timer timer = timers[type];
      if(timer != null){
        timer.Start();
      }
    }

    public static void StopTick(Type type){
      Timer timer = timers[type];
      if(timer != null){
        timer.Stop();
      }
    }

    public static void CloseTick(Type type){
      if(timers.ContainsKey(type)){
        lock(lockMe){
          if(timers.ContainsKey(type)){
            Timer timer = timers[type];
            timers.Remove(type);
            timer.Dispose() ;
            timer = null;
          }
        }
      }
    }

  }
}
