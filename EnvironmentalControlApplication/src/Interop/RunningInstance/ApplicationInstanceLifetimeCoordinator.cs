/*
 * Drives the process through a fixed lifetime state machine: each public Begin/End call asks
 * TransitionToState for a target state, which looks up the (current, target) pair in a table and
 * runs the matching action. A named mutex is held from entering Initializing until Running, and
 * again from ShuttingDown until Ended, so lifetime transitions of processes sharing the lock name
 * do not overlap. While initializing, RunningInstanceService tries to host the single-instance
 * pipe; if another process already owns it, this one becomes SecondaryInstance and can only ask
 * the running one to come to the front or close, then end.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TobiiDynavox.SharedComponents.Logging;

namespace EnvironmentalControlApplication.Interop.RunningInstance
{
    public class ApplicationInstanceLifetimeCoordinator : IApplicationInstanceLifetimeCoordinator
    {
        /// <summary>
        /// A named mutex without a prefix is shared by processes in the same Windows session.
        /// </summary>
        private const string LockName = "TobiiDynavox.VirtualRemote.LifetimeTransitionLock";
        /// <summary>
        /// Only the wait when entering Initializing uses this timeout; shutdown waits zero time.
        /// </summary>
        private const double LifetimeLockTimeoutInSeconds = 5d;

        public ApplicationInstanceLifetimeCoordinator(IRunningInstance runningInstanceDelegate)
        {
            // Only these six (from, to) pairs are legal; any other pair makes TransitionToState
            // throw. Started to Ended lets a process end without ever initializing, and
            // SecondaryInstance can only go to Ended.
            _transitionsActions = new Dictionary<Tuple<ApplicationLifetimeState, ApplicationLifetimeState>, Func<bool>>
                                  {
                                      {
                                          Tuple.Create(ApplicationLifetimeState.Started, ApplicationLifetimeState.Initializing),
                                          TransitionToInitializing
                                      },
                                      {
                                          Tuple.Create(ApplicationLifetimeState.Initializing, ApplicationLifetimeState.Running),
                                          TransitionToRunning
                                      },
                                      {
                                          Tuple.Create(ApplicationLifetimeState.Running, ApplicationLifetimeState.ShuttingDown),
                                          TransitionToShuttingDown
                                      },
                                      {
                                          Tuple.Create(ApplicationLifetimeState.ShuttingDown, ApplicationLifetimeState.Ended),
                                          TransitionToEnded
                                      },
                                      {
                                          Tuple.Create(ApplicationLifetimeState.SecondaryInstance, ApplicationLifetimeState.Ended),
                                          TransitionToEnded
                                      },
                                      {
                                          Tuple.Create(ApplicationLifetimeState.Started, ApplicationLifetimeState.Ended),
                                          TransitionToEnded
                                      }
                                  };

            _runningInstanceService = new RunningInstanceService(runningInstanceDelegate);
        }

        /// <summary>
        /// Starts at the enum's default value until an action sets it; each action, not
        /// TransitionToState, decides the state actually reached.
        /// </summary>
        public ApplicationLifetimeState State { get; private set; }

        public void ShutDownRunningInstance()
        {
            _runningInstanceService.CloseApplication();
        }

        public void BringRunningInstanceToFront()
        {
            _runningInstanceService.BringRunningInstanceToFront();
        }

        /// <summary>
        /// Called on the thread that must later call EndInitializing, because the mutex taken here
        /// is owned by the acquiring thread.
        /// </summary>
        public bool BeginInitializing()
        {
            return TransitionToState(ApplicationLifetimeState.Initializing);
        }

        public bool EndInitializing()
        {
            return TransitionToState(ApplicationLifetimeState.Running);
        }

        public bool BeginShuttingDown()
        {
            return TransitionToState(ApplicationLifetimeState.ShuttingDown);
        }

        public bool EndShuttingDown()
        {
            return TransitionToState(ApplicationLifetimeState.Ended);
        }

        /// <summary>
        /// Requests the same target as EndShuttingDown; which call is legal depends only on the
        /// current state, since both look up (State, Ended).
        /// </summary>
        public bool EndSecondaryInstance()
        {
            return TransitionToState(ApplicationLifetimeState.Ended);
        }

        /// <summary>
        /// Example: with State Started, BeginInitializing finds (Started, Initializing) and runs
        /// TransitionToInitializing; if the pipe is taken, State becomes SecondaryInstance and true
        /// is returned, and the alternate-state line below is logged.
        /// </summary>
        private bool TransitionToState(ApplicationLifetimeState nextState)
        {
            Tuple<ApplicationLifetimeState, ApplicationLifetimeState> transition = Tuple.Create(State, nextState);

            if (!_transitionsActions.ContainsKey(transition))
            {
                LifetimeStateTransitionException exception = new LifetimeStateTransitionException(State, nextState);

                Log.Fatal(string.Format("LifetimeCoordinator: {0}", exception.Message));
                throw exception;
            }

            Log.Info(string.Format("LifetimeCoordinator: Transitioning to state '{0}' from state '{1}'.",
                nextState, State));

            bool transitionSucceeded = _transitionsActions[transition].Invoke();

            if (transitionSucceeded)
            {
                Log.Info("LifetimeCoordinator: Transition succeeded.");
            }
            else
            {
                // State here is already the state after the action, which for a failed action is
                // the unchanged starting state.
                Log.Warn(string.Format("LifetimeCoordinator: Transition failed '{0}' -> '{1}'.", State, nextState));
            }

            // State differs from nextState either when the action chose another state
            // (SecondaryInstance) or when it failed and left State as it was, e.g. a lock timeout
            // leaves Started.
            if (nextState != State)
            {
                Log.Info(string.Format("LifetimeCoordinator: Transition to alternate state {0} instead of '{1}'.",
                    State, nextState));
            }

            return transitionSucceeded;
        }

        private bool TransitionToInitializing()
        {
            try
            {
                // Blocks up to five seconds while another process holds the lock during its own
                // initialization or shutdown.
                _lockAcquired = _applicationLifetimeTransitionLock.WaitOne(TimeSpan.FromSeconds(LifetimeLockTimeoutInSeconds));

                if (!_lockAcquired)
                {
                    Log.Warn("LifetimeCoordinator: Attempt to aqcuire lifetime transition lock failed.");
                    // State is left unchanged, so the caller can retry or go from Started straight
                    // to Ended.
                    return false;
                }

                Log.Info("LifetimeCoordinator: Locked lifetime transition lock.");
            }
            catch (AbandonedMutexException)
            {
                _lockAcquired = true;
                Log.Info("LifetimeCoordinator: Acquired abandoned mutex, proceeding to initialize as normal.");
            }

            bool isRunningInstance = _runningInstanceService.TrySetupAsRunningInstance();

            if (!isRunningInstance)
            {
                Log.Info("LifetimeCorrdinator: Attempt to set up this process as the running instance failed.");

                // The lock stays held on this path and is only released in TransitionToEnded.
                State = ApplicationLifetimeState.SecondaryInstance;
                return true;
            }

            Log.Info("LifetimeCorrdinator: Set up this process as the running instance. (running instance service is running)");

            State = ApplicationLifetimeState.Initializing;
            return true;
        }

        private bool TransitionToRunning()
        {
            // Mutex ownership belongs to a thread, so this must run on the thread that acquired it
            // in TransitionToInitializing.
            _applicationLifetimeTransitionLock.ReleaseMutex();
            Log.Info("LifetimeCoordinator: Released lifetime transition lock.");

            State = ApplicationLifetimeState.Running;
            return true;
        }

        private bool TransitionToShuttingDown()
        {
            // Aborting the host first takes this process off the pipe before the lock is taken.
            _runningInstanceService.Dispose();
            Log.Info("LifetimeCoordinator: Closed running instance service.");

            // A zero timeout does not wait: if another process holds the lock, the process exits
            // with code 0 and the lines below never run.
            _lockAcquired = _applicationLifetimeTransitionLock.WaitOne(TimeSpan.Zero);

            if (!_lockAcquired)
            {
                Log.Warn("LifetimeCoordinator: Failed to aqcuire lifetime transition lock. Terminating.");
                Environment.Exit(0);
            }

            Log.Info("LifetimeCoordinator: Locked lifetime transition lock.");

            State = ApplicationLifetimeState.ShuttingDown;
            return true;
        }

        private bool TransitionToEnded()
        {
            // _lockAcquired is false on the Started to Ended path and after a failed wait, so only
            // an owned mutex is released.
            if (_lockAcquired)
            {
                _applicationLifetimeTransitionLock.ReleaseMutex();
                Log.Info("LifetimeCoordinator: Released lifetime transition lock.");
            }

            // After disposal no further transitions can use the lock; Ended has no outgoing pair
            // in the table.
            _applicationLifetimeTransitionLock.Dispose();
            Log.Info("LifetimeCoordinator: Disposed lifetime transition lock.");

            State = ApplicationLifetimeState.Ended;
            return true;
        }

        private      bool _lockAcquired;
        /// <summary>
        /// Created unowned; ownership is only gained through WaitOne.
        /// </summary>
        private readonly Mutex _applicationLifetimeTransitionLock = new Mutex(false, LockName);
        private readonly Dictionary<Tuple<ApplicationLifetimeState, ApplicationLifetimeState>, Func<bool>> _transitionsActions;
        private readonly RunningInstanceService _runningInstanceService;
    }

    /// <summary>
    /// Thrown by TransitionToState for any pair missing from the table; the message names both
    /// states.
    /// </summary>
    public class LifetimeStateTransitionException : Exception
    {
        internal LifetimeStateTransitionException(ApplicationLifetimeState fromState, ApplicationLifetimeState toState)
            : base($"Illegal application lifetime state transition: From {fromState} to {toState}.")
        {
        }
    }
}
