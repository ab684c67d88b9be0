// Stand-in for the trial-licence library (SKCLNET.LFile and the SKSTLibLib interop enums), which cannot
// be had here: only the members BeeKit calls. It never grants: every licence file reads as a demo
// that has expired, with 0 days and 0 runs left.
using System;
using System.ComponentModel;

namespace SKSTLibLib
{
    public enum SKLFOPENFLAGS
    {
        None = 0
    }

    public enum SKLFTYPES
    {
        LFTYPE_NReqNDemo = 1
    }

    public enum SKSEMTYPES
    {
        None = 0
    }
}

namespace SKCLNET
{
    using SKSTLibLib;

    /// <summary>A trial licence file; this stand-in always reports it expired.</summary>
    public class LFile : Component
    {
        public delegate void __Delegate_Trigger(int event_num, int event_data);
        public delegate void __Delegate_StatusChanged(bool startup);
        public delegate void __Delegate_Error();

        public event __Delegate_Trigger Trigger;
        public event __Delegate_StatusChanged StatusChanged;
        public event __Delegate_Error Error;

        public int CPAlgorithm { get; set; }
        public string CPAlgorithmDrive { get; set; }
        public string DateFormat { get; set; }
        public bool EZTrial { get; set; }
        public int FloatingUsersAllowed { get; set; }
        public SKLFOPENFLAGS LFOpenFlags { get; set; }
        public string LFPassword { get; set; }
        public SKLFTYPES LFType { get; set; }
        public string Name { get; set; }
        public string SemPath { get; set; }
        public string SemPrefix { get; set; }
        public SKSEMTYPES SemType { get; set; }
        public int TabIndex { get; set; }
        public string Text { get; set; }
        public bool UseEZTrigger { get; set; }
        public bool UseLastUsedTime { get; set; }
        public string LFName { get; set; }

        public bool IsDemo
        {
            get { return true; }
        }

        public bool IsExpired
        {
            get { return true; }
        }

        public bool IsClockTurnedBack
        {
            get { return false; }
        }

        /// <summary>"D": the trial expires by date.</summary>
        public string ExpireMode
        {
            get { return "D"; }
        }

        public int ExecutionsAllowed
        {
            get { return 0; }
        }

        public int DaysLeft
        {
            get { return 0; }
        }
    }
}
