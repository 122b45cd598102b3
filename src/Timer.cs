using System;
using System.Collections;
using System.Runtime.ExceptionServices;
using Tao.FreeGlut;

namespace Oaip {
    /// <summary> Enhanced timer using OpenGl-Timer </summary>
    public class Timer {
        /// <summary> timer-value used for registering multiple actions into one timer </summary>
        private static int timerID = 0;
        private static bool timerRegistered = false;
        private static int registerActions = 0;
        private static Hashtable timerTable = new Hashtable();

        private const int timerResolution = 10;

        /// <summary> Description of an action: holds a callback and a value </summary>
        private struct Action {
            public Tao.FreeGlut.Glut.TimerCallback action;
            public int value;

            public Action(Tao.FreeGlut.Glut.TimerCallback action, int value) {
                this.action = action;
                this.value = value;
            }
        }

        /// <summary> called from OpenGl-Timer </summary>
        /// <param name="value"> value depends on how many different timers are registered 
        ///                      in my Timer-Class </param>
        public static void TimerCalled(int value) {
            Log.Trace(value);
            ExceptionDispatchInfo error = null;
            // timerID counts the milliseconds since the chain started, in steps of 10, and actions
            // waiting for that slot run now.
            if (timerTable.ContainsKey(timerID)) {
                IList list = timerTable[timerID] as IList;
                // The loop walks over a copy, so items can be removed, and callbacks can call
                // Register again while it runs.
                foreach (Action timer in new ArrayList(list)) {
                    list.Remove(timer);
                    registerActions--;
                    try {
                        timer.action(timer.value);
                    } catch (Exception e) {
                        // The slot's other actions and the chain go on; the error is thrown on
                        // afterwards, so the main loop still logs it.
                        error = ExceptionDispatchInfo.Capture(e);
                    }
                }
            }
            timerID += timerResolution;
            if (registerActions > 0) {
                Glut.glutTimerFunc(timerResolution, new Glut.TimerCallback(TimerCalled), timerID);
            } else {
                // With no actions left, the chain stops and time starts again from zero on the
                // next Register call.
                timerID = 0;
                timerRegistered = false;
            }
            if (error != null) {
                error.Throw();
            }
        }

        /// <summary> registers a function action to be called after an amount of milliseconds </summary>
        /// <param name="time"> amount of milliseconds </param>
        /// <param name="action"> function to be called </param>
        /// <param name="value"> value passed to the function </param>
        public static void Register(int time, Glut.TimerCallback action, int value) {
            Log.Trace(time, action);
            registerActions++;
            int slot = 0;
            if (timerRegistered) {
                // When a chain is already running, the action goes into the next 10 ms slot at or
                // after now plus time. For example, with timerID 40 and time 33, 83 rounds down to
                // slot 80.
                slot = timerID + time + timerResolution;
                slot -= slot % timerResolution;
            } else {
                // The first GLUT callback fires after 10 ms and is keyed to slot 10, like every
                // later one, so the action in slot 10 + time runs after about time ms.
                timerID = timerResolution;
                slot = timerID + time;
                slot -= slot % timerResolution;
                Glut.glutTimerFunc(timerResolution, new Glut.TimerCallback(TimerCalled), timerID);
                timerRegistered = true;
            }
            IList list = null;
            if (!timerTable.ContainsKey(slot)) {
                list = new ArrayList();
                timerTable[slot] = list;
            } else {
                list = timerTable[slot] as IList;
            }
            list.Add(new Action(action, value));
        }
    }
}
