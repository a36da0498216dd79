using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TaskScheduler
{
    // COM interop declarations of the Windows Task Scheduler 2.0 (taskschd.dll), limited to the
    // members that NotifyIconObject calls. Each interface lists its members in vtable order up to
    // the last one called, so the slots line up with the native interface.

    public enum _TASK_TRIGGER_TYPE2 { TASK_TRIGGER_EVENT = 0, TASK_TRIGGER_TIME = 1, TASK_TRIGGER_DAILY = 2, TASK_TRIGGER_WEEKLY = 3, TASK_TRIGGER_MONTHLY = 4, TASK_TRIGGER_MONTHLYDOW = 5, TASK_TRIGGER_IDLE = 6, TASK_TRIGGER_REGISTRATION = 7, TASK_TRIGGER_BOOT = 8, TASK_TRIGGER_LOGON = 9, TASK_TRIGGER_SESSION_STATE_CHANGE = 11 }
    public enum _TASK_ACTION_TYPE { TASK_ACTION_EXEC = 0, TASK_ACTION_COM_HANDLER = 5, TASK_ACTION_SEND_EMAIL = 6, TASK_ACTION_SHOW_MESSAGE = 7 }
    public enum _TASK_RUNLEVEL { TASK_RUNLEVEL_LUA = 0, TASK_RUNLEVEL_HIGHEST = 1 }
    public enum _TASK_CREATION { TASK_VALIDATE_ONLY = 1, TASK_CREATE = 2, TASK_UPDATE = 4, TASK_CREATE_OR_UPDATE = 6, TASK_DISABLE = 8, TASK_DONT_ADD_PRINCIPAL_ACE = 16, TASK_IGNORE_REGISTRATION_TRIGGERS = 32 }
    public enum _TASK_LOGON_TYPE { TASK_LOGON_NONE = 0, TASK_LOGON_PASSWORD = 1, TASK_LOGON_S4U = 2, TASK_LOGON_INTERACTIVE_TOKEN = 3, TASK_LOGON_GROUP = 4, TASK_LOGON_SERVICE_ACCOUNT = 5, TASK_LOGON_INTERACTIVE_TOKEN_OR_PASSWORD = 6 }

    [ComImport, Guid("2FABA4C7-4DA9-4013-9697-20CC3FD40F85"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITaskService
    {
        [DispId(1)] ITaskFolder GetFolder([MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] object GetRunningTasks(int flags);
        [DispId(3)] ITaskDefinition NewTask(uint flags);
        [DispId(4)] void Connect([Optional, MarshalAs(UnmanagedType.Struct)] object serverName, [Optional, MarshalAs(UnmanagedType.Struct)] object user, [Optional, MarshalAs(UnmanagedType.Struct)] object domain, [Optional, MarshalAs(UnmanagedType.Struct)] object password);
    }

    [ComImport, Guid("0F87369F-A4E5-4CFC-BD3E-73E6154572DD"), ClassInterface(ClassInterfaceType.None)]
    public class TaskSchedulerClass : ITaskService
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ITaskFolder GetFolder([MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern object GetRunningTasks(int flags);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern ITaskDefinition NewTask(uint flags);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Connect([Optional, MarshalAs(UnmanagedType.Struct)] object serverName, [Optional, MarshalAs(UnmanagedType.Struct)] object user, [Optional, MarshalAs(UnmanagedType.Struct)] object domain, [Optional, MarshalAs(UnmanagedType.Struct)] object password);
    }

    [ComImport, Guid("8CFAC062-A080-4C15-9A88-AA7C2AF80DFC"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITaskFolder
    {
        [DispId(1)] string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0)] string Path { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)] ITaskFolder GetFolder([MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] object GetFolders(int flags);
        [DispId(5)] ITaskFolder CreateFolder([MarshalAs(UnmanagedType.BStr)] string subFolderName, [Optional, MarshalAs(UnmanagedType.Struct)] object sddl);
        [DispId(6)] void DeleteFolder([MarshalAs(UnmanagedType.BStr)] string subFolderName, int flags);
        [DispId(7)] IRegisteredTask GetTask([MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] object GetTasks(int flags);
        [DispId(9)] void DeleteTask([MarshalAs(UnmanagedType.BStr)] string Name, int flags);
        [DispId(10)] IRegisteredTask RegisterTask([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr)] string XmlText, int flags, [MarshalAs(UnmanagedType.Struct)] object UserId, [MarshalAs(UnmanagedType.Struct)] object password, _TASK_LOGON_TYPE LogonType, [Optional, MarshalAs(UnmanagedType.Struct)] object sddl);
        [DispId(11)] IRegisteredTask RegisterTaskDefinition([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.Interface)] ITaskDefinition pDefinition, int flags, [MarshalAs(UnmanagedType.Struct)] object UserId, [MarshalAs(UnmanagedType.Struct)] object password, _TASK_LOGON_TYPE LogonType, [Optional, MarshalAs(UnmanagedType.Struct)] object sddl);
    }

    [ComImport, Guid("9C86F320-DEE3-4DD1-B972-A303F26B061E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRegisteredTask
    {
        [DispId(1)] string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0)] string Path { [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)] int State { get; }
        [DispId(3)] bool Enabled { get; set; }
        [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] object Run([Optional, MarshalAs(UnmanagedType.Struct)] object @params);
        [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] object RunEx([Optional, MarshalAs(UnmanagedType.Struct)] object @params, int flags, int sessionID, [MarshalAs(UnmanagedType.BStr)] string user);
        [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] object GetInstances(int flags);
        [DispId(8)] DateTime LastRunTime { get; }
        [DispId(9)] int LastTaskResult { get; }
        [DispId(11)] int NumberOfMissedRuns { get; }
        [DispId(12)] DateTime NextRunTime { get; }
        [DispId(13)] ITaskDefinition Definition { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("F5BC8FC5-536D-4F77-B852-FBC1356FDEB6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITaskDefinition
    {
        [DispId(1)] IRegistrationInfo RegistrationInfo { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(2)] ITriggerCollection Triggers { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(7)] ITaskSettings Settings { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(11)] string Data { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(12)] IPrincipal Principal { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(13)] IActionCollection Actions { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
    }

    [ComImport, Guid("416D8B73-CB41-4EA1-805C-9BE9A5AC4A74"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRegistrationInfo
    {
        [DispId(1)] string Description { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)] string Author { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, Guid("85DF5081-1B24-4F32-878A-D9D14DF4CB77"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITriggerCollection
    {
        [DispId(1)] int Count { get; }
        [DispId(0)] object this[int index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(-4)] [return: MarshalAs(UnmanagedType.IUnknown)] object GetEnumerator();
        [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] object Create(_TASK_TRIGGER_TYPE2 Type);
    }

    [ComImport, Guid("02820E19-7B98-4ED2-B2E8-FDCCCEFF619B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActionCollection
    {
        [DispId(1)] int Count { get; }
        [DispId(0)] object this[int index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(-4)] [return: MarshalAs(UnmanagedType.IUnknown)] object GetEnumerator();
        [DispId(2)] string XmlText { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] object Create(_TASK_ACTION_TYPE Type);
    }

    [ComImport, Guid("4C3D624D-FD6B-49A3-B9B7-09CB3CD3F047"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IExecAction
    {
        [DispId(1)] string Id { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)] int Type { get; }
        [DispId(10)] string Path { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, Guid("D98D51E5-C9B4-496A-A9C1-18980261CF0F"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPrincipal
    {
        [DispId(1)] string Id { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)] string DisplayName { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)] string UserId { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(4)] _TASK_LOGON_TYPE LogonType { get; set; }
        [DispId(5)] string GroupId { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)] _TASK_RUNLEVEL RunLevel { get; set; }
    }

    [ComImport, Guid("8FD4711D-2D02-4C8C-87E3-EFF699DE127E"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITaskSettings
    {
        [DispId(3)] bool AllowDemandStart { get; set; }
        [DispId(4)] string RestartInterval { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(5)] int RestartCount { get; set; }
        [DispId(6)] int MultipleInstances { get; set; }
        [DispId(7)] bool StopIfGoingOnBatteries { get; set; }
        [DispId(8)] bool DisallowStartIfOnBatteries { get; set; }
        [DispId(9)] bool AllowHardTerminate { get; set; }
        [DispId(10)] bool StartWhenAvailable { get; set; }
        [DispId(11)] string XmlText { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(12)] bool RunOnlyIfNetworkAvailable { get; set; }
        [DispId(13)] string ExecutionTimeLimit { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(14)] bool Enabled { get; set; }
        [DispId(15)] string DeleteExpiredTaskAfter { [return: MarshalAs(UnmanagedType.BStr)] get; [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(16)] int Priority { get; set; }
        [DispId(17)] int Compatibility { get; set; }
        [DispId(18)] bool Hidden { get; set; }
        [DispId(19)] object IdleSettings { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(20)] bool RunOnlyIfIdle { get; set; }
    }
}
