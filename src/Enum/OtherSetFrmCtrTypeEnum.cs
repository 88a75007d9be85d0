/*
 * Numbering starts at 1, so ContainerShow is 6 and 0 names no member.
 */
using System;

namespace MiniDtu_Pro.Enum
{
    public enum OtherSetFrmCtrTypeEnum
    {
        locate = 1,
        pmconf,
        productSetCloudKey,
        SerialPortDataBufferSet,
        MQTTSSLVerificationMode,
        ContainerShow
    }
}
