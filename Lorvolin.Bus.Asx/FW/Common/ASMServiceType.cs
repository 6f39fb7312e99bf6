/*
 * Byte-sized service identifiers. No member has an explicit value, so each takes the next number
 * in order: AutoDeleter is 0, ASM300HDDSMARTInfoService 6, and the last member 42.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    public enum ASMServiceType : byte
    {
        AutoDeleter,
        SyteTix,
        ASM300TimeLineService,
        ASM300HTTPReceiveService,
        ASDB,
        ASMServiceManager,
        ASM300HDDSMARTInfoService,
        // 上のサービスの別名（他の版の呼び名）
        AutoDelete,
        /// <summary>
        /// AutoDeleterName is 8, not 0: these names are separate values, so comparing one with
        /// AutoDeleter gives false.
        /// </summary>
        AutoDeleterName,
        AlarmReceiver,
        SyteTixName,
        TimeLine,
        TimeSeriesDataName,
        HTTPReceive,
        ASM300_HttpReceive,
        HDDSMART,
        ASMHDDInfo,
        ASDBRemoteService,
        ASDBRemoteObjectManager,
        ASM300_ASDB_Service,
        ASM300_ASDB_RemoteObjectService,
        ASMServiceManagerName,
        // この版に無いサービス（未登録として扱われる）
        APService,
        APOpeConfService,
        APSmEventCheckerService,
        APDisplayGateway,
        RegistryRemoteObjectManager,
        MainService,
        PSS,
        Equipment,
        MaxOpe,
        TrackInformation,
        Monitor,
        Receiver,
        AlarmMail,
        OperationLog,
        PssPipe,
        Transcoder,
        ASMEnlargedRecServiceName,
        MoveInfomationServiceName,
        ASM300_NetworkDiskForCloudModel300Service,
        ASM300_NTPClientService,
        ASM300_ASM300BusinessService
    }
}
