/*
 * WebSocket settings for a channel: message format, main and backup server URLs, and a backup
 * enable flag.
 */
using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    
    [Serializable]
    class WebSocketEntity
    {

        //消息格式
        public string pack_type;

        // - webSocket主服务器IP
        public string main_server_url;

        // - webSocket备用服务器IP
        // AT+HTPBKSV
        public string backups_server_url;

        /// <summary>
        /// The backup enable flag is a string like the other fields and starts empty.
        /// </summary>
        public string backups_server_enable;


        public WebSocketEntity()
        {
            pack_type = "";
            main_server_url = "";
            backups_server_url = "";
            backups_server_enable = "";
        }

    } 
}
