/*
 * Runs delegates one at a time, in the order queued, on a single named background thread. Callers
 * either enqueue a job with an optional callback, or block until its result. On the main GUI
 * thread that block keeps pumping messages and may show a modal WaitForm, which the worker closes
 * once the job ends. A shared queue guarded by _jobsListLock feeds the worker, and _jobEvent stays
 * set while any job is queued or running. A null entry in the queue is the stop signal that
 * Dispose sends before joining the thread.
 */
using System;
namespace DORTENOR.DVRLPR
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    public class ThreadJobHelper : IDisposable
    {
        /// <summary>
        /// One queued call. The worker sets JobComplete under lock(job), which pairs with
        /// WaitWithForm setting WaitFormActive under the same lock.
        /// </summary>
        private class Job
        {
            public override string ToString()
            {
                return string.Format("{0} [{1:X8}]", JobDelegate.Method.Name, GetHashCode());
            }

            public Delegate JobDelegate;
            public object[] JobParameters;
            public object JobResult;
            public Delegate JobResultCallback;
            public readonly ManualResetEvent JobComplete = new ManualResetEvent(initialState: false);
            public bool WaitFormActive;
        }

        private const int WaitIntervalMs = 10;

        private readonly Queue<Job> _jobsList = new Queue<Job>();

        private readonly object _jobsListLock = new object();

        /// <summary>
        /// AddJob sets this under _jobsListLock, and the worker resets it under the same lock only
        /// when the queue is empty, so a job added between those steps is never missed.
        /// </summary>
        private readonly ManualResetEvent _jobEvent = new ManualResetEvent(initialState: false);

        private Thread _jobThread;

        private WaitForm _waitForm;

        /// <summary>
        /// Number of DoJobWaitResult calls currently waiting on the main thread; a value above 1
        /// means a nested call made from inside an outer wait's DoEvents or dialog loop.
        /// </summary>
        private int _mainGuiThreadReentryCount;

        public ThreadJobHelper(string threadName)
        {
            _jobThread = new Thread(ProcessJobs)
            {
                IsBackground = true,
                Name = threadName
            };
            _jobThread.Start();
        }

        public void Dispose()
        {
            // The lock and null check mean a second Dispose sends no second stop signal; Join
            // returns after every job queued before the null has run.
            lock (this)
            {
                if (_jobThread != null)
                {
                    AddJob(null);
                    _jobThread.Join();
                    _jobThread = null;
                }
            }
        }

        public void DoJobAsync(Delegate jobDelegate)
        {
            DoJobAsync(jobDelegate, new object[0], null);
        }

        public void DoJobAsync(Delegate jobDelegate, object[] jobParams, Delegate jobResultCallback)
        {
            Job job = new Job
            {
                JobDelegate = jobDelegate,
                JobParameters = jobParams,
                JobResultCallback = jobResultCallback
            };
            AddJob(job);
        }

        public object DoJobWaitResult(Delegate jobDelegate)
        {
            return DoJobWaitResult(jobDelegate, new object[0]);
        }

        public object DoJobWaitResult(Delegate jobDelegate, object[] jobParams)
        {
            Job job = new Job
            {
                JobDelegate = jobDelegate,
                JobParameters = jobParams
            };
            AddJob(job);
            if (Thread.CurrentThread == AppController.MainThread)
            {
                try
                {
                    _mainGuiThreadReentryCount++;
                    if (_mainGuiThreadReentryCount > 1) {
                        Log.Trace(this, "Reentry #" + _mainGuiThreadReentryCount);
                        WaitWithForm(job);
                        Log.Trace(this, "Reentry end");
                    }
                    else
                    {
                        // Before any form is shown, the first-level wait pumps messages for up to
                        // 50 rounds of a 10 ms wait, about half a second plus DoEvents time, so
                        // short jobs finish without a dialog.
                        if (!job.JobComplete.WaitOne(0))
                        {
                            // Дадим небольшое время на старт долгих задач
                            for (int i = 0; i < 50; i++)
                            {
                                Application.DoEvents();
                                if (job.JobComplete.WaitOne(WaitIntervalMs)) break;
                            }
                        }
                        WaitWithForm(job);
                    }
                }
                finally
                {
                    _mainGuiThreadReentryCount--;
                    if (_mainGuiThreadReentryCount < 0)
                        Log.Error(this, "ReentryCount < 0");
                }
            }
            else
                job.JobComplete.WaitOne();
            // A failure is stored as the exception itself, so any Exception in JobResult,
            // including one the delegate merely returned, is rethrown here wrapped with the
            // message of its GetRealException result.
            if (job.JobResult is Exception)
            {
                throw new System.Reflection.TargetInvocationException(((Exception)job.JobResult).GetRealException().Message, (Exception)job.JobResult);
            }
            return job.JobResult;
        }

        /// <summary>
        /// True from the moment a job is queued until the worker finds the queue empty after
        /// finishing a job.
        /// </summary>
        public bool Busy { get { return _jobEvent.WaitOne(0); } }

        public bool IsMainGuiThreadReentry
        {
            get
            {
                if (Thread.CurrentThread != AppController.MainThread)
                    throw new ApplicationException("Current thread is not main");
                return (_mainGuiThreadReentryCount > 0);
            }
        }

        private void WaitWithForm(Job job)
        {
            // Loops only while another wait already owns _waitForm, pumping messages until this
            // job ends; with no form open it exits after a single 10 ms wait.
            while (!job.JobComplete.WaitOne(WaitIntervalMs) && _waitForm != null)
                Application.DoEvents();
            // теоретически, 'JobComplete' могло произойти между вызовами 'WaitOne' и 'if (job.JobComplete.WaitOne(0))'
            if (job.JobComplete.WaitOne(0)) return;
            lock (job)
            {
                // И в этом случае await'а не нужно
                if (!job.JobComplete.WaitOne(0))
                {
                    job.WaitFormActive = true;
                    _waitForm = new WaitForm();
                }
            }
            if (_waitForm != null)
            {
                Log.Debug(this, "Showing WaitForm for: " + job);
                _waitForm.ShowDialog();
                _waitForm.Dispose();
                _waitForm = null;
                Log.Trace(this, "WaitForm closed");
            }
        }

        private void AddJob(Job job)
        {
            Log.Trace(this, "Adding new job: " + ((job != null) ? job.ToString() : "null (stop)"));
            lock (_jobsListLock)
            {
                _jobsList.Enqueue(job);
                _jobEvent.Set();
            }
        }

        private void CloseWaitForm()
        {
            Log.Trace(this, "CloseWaitForm.begin");
            // The worker may finish before ShowDialog has created the window, so this sleeps in 10
            // ms steps until the handle exists.
            while (!_waitForm.IsHandleCreated)
                Thread.Sleep(WaitIntervalMs);
            _waitForm.AllowClose = true;
            _waitForm.Close();
            Log.Trace(this, "CloseWaitForm.end");
        }

        private void ProcessJobs()
        {
            try
            {
                MiscFuncs.SetAppCultureForCurrentThread();
                while (true)
                {
                    _jobEvent.WaitOne();
                    Job job;
                    lock (_jobsListLock)
                        job = _jobsList.Dequeue();
                    if (job == null)
                    {
                        // Received "stop" command
                        break;
                    }
                    try
                    {
                        Log.Trace(this, "Starting job: " + job);
                        // DynamicInvoke wraps the delegate's own exception in
                        // TargetInvocationException, which is why the log below prefers
                        // InnerException.
                        job.JobResult = job.JobDelegate.DynamicInvoke(job.JobParameters);
                        Log.Trace(this, "Job completed");
                    }
                    catch (Exception ex)
                    {
                        job.JobResult = ex;
                        if (job.JobResultCallback == null) Log.Error(this, (ex.InnerException ?? ex).Message);
                        Log.Error(this, "Job failed: " + ex);
                    }
                    // Because JobComplete is set and WaitFormActive is then read under lock(job),
                    // either the waiter sees completion and shows no form, or the form exists and
                    // gets closed here.
                    lock (job)
                        job.JobComplete.Set();
                    if (job.WaitFormActive)
                    {
                        Log.Trace(this, "Closing WaitForm");
                        _waitForm.SafeControlBeginInvoke(CloseWaitForm);
                    }
                    if (job.JobResultCallback != null)
                    {
                        try
                        {
                            Log.Trace(this, "Starting jobResultCallback");
                            // The callback runs on this worker thread and receives two arguments,
                            // the original parameter array and the result or caught exception; its
                            // own errors are only logged.
                            job.JobResultCallback.DynamicInvoke(job.JobParameters, job.JobResult);
                            Log.Trace(this, "JobResultCallback completed");
                        }
                        catch (Exception ex)
                        {
                            Log.Trace(this, "JobResultCallback failed");
                            Log.Error(this, ex.GetRealException());
                        }
                    }
                    lock (_jobsListLock)
                    {
                        if (_jobsList.Count == 0)
                            _jobEvent.Reset();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-job handlers ends the worker loop.
                Log.Error(this, ex);
            }
        }
    }
}
