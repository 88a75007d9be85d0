/*
 * Resets the shared device settings to defaults: both device entities are replaced, then the first
 * five channels of one are switched off.
 */
namespace MiniDtu_Pro.Service
{
    partial class MainService
    {
         //主窗口的对象
         public static MainWindow mainWindow_;
         public static void default_set()
         {
             Common.UtilParam.devEntity = new Entity.ConEntity.DevEntity();

             Common.UtilParam.devEntitRecordConfig = new Entity.ConEntity.DevEntity();



             // Only devEntity's channels are reset; the loop needs channelEntityArr to hold five
             // non-null entries.
             for (var i = 0; i < 5; i++)
             {
                 Common.UtilParam.devEntity.channelEntityArr[i].enable = "OFF";
                 Common.UtilParam.devEntity.channelEntityArr[i].con_type = "NONE";
                 Common.UtilParam.devEntity.channelEntityArr[i].send_info_enable = "OFF";
             }
        }
    }

}
