/*
 * Names four child window kinds; without explicit values they are 0 to 3.
 */
using System;

namespace MiniDtu_Pro.Enum
{
    public enum ChildWindowIndex
    {
        MQTT_WILL, MQTT_SUB, MQTT_PUB, VPN
    }
}
