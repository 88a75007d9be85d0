/*
 * Builds the list of device query commands that the program reads back. One call to pack_ReadAT
 * appends 64 ATOrder entries to the shared UtilParam.ReadATOrderList in a fixed order, with index
 * values 0 to 63. Each entry pairs an enum tag, the exact command text ending in CR LF, a display
 * label, a key word taken from the command name, and a back_len of 0. Labels come from LangEnglish
 * when UtilParam.lang is exactly "en" and from LangChinese otherwise, so the language must be set
 * before the call. The method also writes MainService.start_socket_index and end_socket_index,
 * which bracket the entries from TCP to HEART.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity.Lang;
using MiniDtu_Pro.Enum;
using System;

namespace MiniDtu_Pro.Service
{
	internal partial class MainService
	{
		/// <summary>
		/// Appends to ReadATOrderList without clearing it first. The index field therefore matches
		/// the list position only if the list was empty on entry; a second call adds 64 more
		/// entries whose indexes start again at 0. Nothing is returned, and all results go to the
		/// static list and the two MainService fields. Labels are fixed when each entry is built,
		/// so changing UtilParam.lang afterwards leaves the stored info_str values in the old
		/// language until the list is rebuilt.
		/// </summary>
		public static void pack_ReadAT()
		{
			// The running position counter. Each entry takes position++ as its index, so an entry's
			// index is its position in this run. Inserting or removing an entry shifts the index
			// of every entry after it.
			int position = 0;
			// The first six commands, VER through MODEL, are sent as the bare name with no
			// question mark. Every later command uses the query form ending in "?". All command
			// strings end in CR LF, for example "AT+VER\r\n" here and "AT+UART?\r\n" further down.
			Entity.ATOrder item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_VER,
				order_str = "AT+VER\r\n"
			};
			// String.Equals here is an exact, case-sensitive ordinal match, so "en" picks English
			// while any other value, such as "EN" or "zh", falls to Chinese. If UtilParam.lang
			// were a null reference, this instance call would throw before any entry is added.
			if (UtilParam.lang.Equals("en"))
			{
				// The English and Chinese label members share one number per entry, 274 here. The
				// numbers climb by one for each localized entry up to 332 on the last entry. The
				// five entries with literal labels are skipped, so 59 localized entries use the
				// numbers 274 to 332, and 332 − 274 + 1 = 59.
				item.info_str = LangEnglish.lang_ui_param274;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param274;
			}
			// back_len is set to 0 on all 64 entries, and nothing in this method gives it another
			// value.
			item.back_len = 0;
			// KeyInstruction is the command name between "AT+" and the terminator. "AT+VER\r\n"
			// gives "VER", and "AT+UART?\r\n" gives "UART". Keep the two in step whenever a
			// command text changes.
			item.KeyInstruction = "VER";
			// Every field is set before Add. Each following entry is a new object assigned to
			// item, so no stored entry is touched after it goes into the list.
			UtilParam.ReadATOrderList.Add(item);
			// SN, ICCID, IMEI, MODEL and WEBSOCKET use their plain name as info_str. Their label
			// is the same whatever UtilParam.lang holds, and they take no LangEnglish or
			// LangChinese member.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_SN,
				order_str = "AT+SN\r\n",
				info_str = "SN",
				KeyInstruction = "SN",
				back_len = 0
			};
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_ICCID,
				order_str = "AT+ICCID\r\n",
				info_str = "ICCID",
				KeyInstruction = "ICCID",
				back_len = 0
			};
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_IMEI,
				order_str = "AT+IMEI\r\n",
				info_str = "IMEI",
				KeyInstruction = "IMEI",
				back_len = 0
			};
			UtilParam.ReadATOrderList.Add(item);
			// CSQ takes index 4. Like every localized entry, it sets its label after the
			// initializer, through the language branch below. KeyInstruction is then set to match
			// the command text.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_CSQ,
				order_str = "AT+CSQ\r\n"
			};
			// This is the same exact "en" test as for VER. Each localized entry repeats it rather
			// than reading a stored result, so all of them follow the value UtilParam.lang has
			// during this call.
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param275;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param275;
			}
			item.KeyInstruction = "CSQ";
			item.back_len = 0;
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MODEL,
				order_str = "AT+MODEL\r\n",
				info_str = "MODEL",
				KeyInstruction = "MODEL",
				back_len = 0
			};
			UtilParam.ReadATOrderList.Add(item);
			// UART, UARTFL and UARTFT take indexes 6 to 8. They are the last entries before
			// start_socket_index is taken. An entry added anywhere above this point moves both
			// TCP's index and start_socket_index up by one, while end_socket_index stays at its
			// literal 38.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_UART,
				order_str = "AT+UART?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param276;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param276;
			}
			item.back_len = 0;
			item.KeyInstruction = "UART";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_UARTFL,
				order_str = "AT+UARTFL?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param277;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param277;
			}
			item.back_len = 0;
			item.KeyInstruction = "UARTFL";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_UARTFT,
				order_str = "AT+UARTFT?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param278;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param278;
			}
			item.back_len = 0;
			item.KeyInstruction = "UARTFT";
			UtilParam.ReadATOrderList.Add(item);
			// Takes the next counter value, so TCP is index 9, after the nine entries from VER to
			// UARTFT. This stays right only while start_socket_index and the entry's index both
			// come from the same position++.
			MainService.start_socket_index = position++;
			// The index reuses start_socket_index instead of calling position++ again. The counter was
			// already advanced one line above.
			item = new Entity.ATOrder
			{
				index = MainService.start_socket_index,
				readATEnum = ReadATEnum.AT_TCP,
				order_str = "AT+TCP?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param279;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param279;
			}
			item.back_len = 0;
			item.KeyInstruction = "TCP";
			UtilParam.ReadATOrderList.Add(item);
			// TCPBK is the first entry after the shared counter step. position became 10 when TCP
			// took index 9, so TCPBK gets 10 and the numbering runs on with no gap or repeat.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_TCPBK,
				order_str = "AT+TCPBK?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param280;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param280;
			}
			item.back_len = 0;
			item.KeyInstruction = "TCPBK";
			UtilParam.ReadATOrderList.Add(item);
			// HTPTP is index 11. The HTP entries, HTPTP through HTPBKSV, take indexes 11 to 16.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HTPTP,
				order_str = "AT+HTPTP?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param281;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param281;
			}
			item.KeyInstruction = "HTPTP";
			item.back_len = 0;
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HTPHD,
				order_str = "AT+HTPHD?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param282;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param282;
			}
			item.KeyInstruction = "HTPHD";
			item.back_len = 0;
			UtilParam.ReadATOrderList.Add(item);
			// Here KeyInstruction is set in the object initializer rather than after the language
			// branch. The order of the field assignments makes no difference, because Add runs
			// only once all of them are done.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HTPSV,
				order_str = "AT+HTPSV?\r\n",
				KeyInstruction = "HTPSV"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param283;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param283;
			}
			item.back_len = 0;
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HTPPK,
				order_str = "AT+HTPPK?\r\n",
				KeyInstruction = "HTPPK"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param284;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param284;
			}
			item.back_len = 0;
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HTPTIM,
				order_str = "AT+HTPTIM?\r\n",
				KeyInstruction = "HTPTIM"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param285;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param285;
			}
			item.back_len = 0;
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HTPBKSV,
				order_str = "AT+HTPBKSV?\r\n",
				KeyInstruction = "HTPBKSV"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param286;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param286;
			}
			item.back_len = 0;
			UtilParam.ReadATOrderList.Add(item);
			// MQTTSVR through MQTTPUBTP take indexes 17 to 23. SSLEN is 24, MQTTBKSV 25, MQTTCFG
			// 26 and SSLAUTH 27. All of them fall inside the span from 9 to 38 held by the two
			// MainService index fields.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MQTTSVR,
				order_str = "AT+MQTTSVR?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param287;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param287;
			}
			item.back_len = 0;
			item.KeyInstruction = "MQTTSVR";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MQTTUSER,
				order_str = "AT+MQTTUSER?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param288;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param288;
			}
			item.back_len = 0;
			item.KeyInstruction = "MQTTUSER";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MQTTPSW,
				order_str = "AT+MQTTPSW?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param289;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param289;
			}
			item.back_len = 0;
			item.KeyInstruction = "MQTTPSW";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MQTTCID,
				order_str = "AT+MQTTCID?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param290;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param290;
			}
			item.back_len = 0;
			item.KeyInstruction = "MQTTCID";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MQTTWILL,
				order_str = "AT+MQTTWILL?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param291;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param291;
			}
			item.back_len = 0;
			item.KeyInstruction = "MQTTWILL";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MQTTSUBTP,
				order_str = "AT+MQTTSUBTP?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param292;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param292;
			}
			item.back_len = 0;
			item.KeyInstruction = "MQTTSUBTP";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MQTTPUBTP,
				order_str = "AT+MQTTPUBTP?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param293;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param293;
			}
			item.back_len = 0;
			item.KeyInstruction = "MQTTPUBTP";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_SSLEN,
				order_str = "AT+SSLEN?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param294;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param294;
			}
			item.back_len = 0;
			item.KeyInstruction = "SSLEN";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MQTTBKSV,
				order_str = "AT+MQTTBKSV?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param295;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param295;
			}
			item.back_len = 0;
			item.KeyInstruction = "MQTTBKSV";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_MQTTCFG,
				order_str = "AT+MQTTCFG?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param296;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param296;
			}
			item.back_len = 0;
			item.KeyInstruction = "MQTTCFG";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_SSLAUTH,
				order_str = "AT+SSLAUTH?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param297;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param297;
			}
			item.back_len = 0;
			item.KeyInstruction = "SSLAUTH";
			UtilParam.ReadATOrderList.Add(item);
			// WEBSOCKET, at index 28, is the only entry after SN, ICCID, IMEI and MODEL that uses
			// a literal label. Its info_str is set in the initializer and never replaced, so no
			// language branch follows.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_WEBSOCKET,
				order_str = "AT+WEBSOCKET?\r\n",
				info_str = "WEBSOCKET"
			};
			item.back_len = 0;
			item.KeyInstruction = "WEBSOCKET";
			UtilParam.ReadATOrderList.Add(item);
			// REGEN, REGTP, REGDT and REGSND take indexes 29 to 32.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_REGEN,
				order_str = "AT+REGEN?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param298;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param298;
			}
			item.back_len = 0;
			item.KeyInstruction = "REGEN";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_REGTP,
				order_str = "AT+REGTP?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param299;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param299;
			}
			item.back_len = 0;
			item.KeyInstruction = "REGTP";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_REGDT,
				order_str = "AT+REGDT?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param300;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param300;
			}
			item.back_len = 0;
			item.KeyInstruction = "REGDT";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_REGSND,
				order_str = "AT+REGSND?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param301;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param301;
			}
			item.back_len = 0;
			item.KeyInstruction = "REGSND";
			UtilParam.ReadATOrderList.Add(item);
			// HEARTEN, HEARTTP, HEARTDT, HEARTTM, HEARTSORT and HEART take indexes 33 to 38.
			// HEART, the last of them, is the entry end_socket_index points at.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HEARTEN,
				order_str = "AT+HEARTEN?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param302;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param302;
			}
			item.back_len = 0;
			item.KeyInstruction = "HEARTEN";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HEARTTP,
				order_str = "AT+HEARTTP?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param303;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param303;
			}
			item.back_len = 0;
			item.KeyInstruction = "HEARTTP";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HEARTDT,
				order_str = "AT+HEARTDT?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param304;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param304;
			}
			item.back_len = 0;
			item.KeyInstruction = "HEARTDT";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HEARTTM,
				order_str = "AT+HEARTTM?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param305;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param305;
			}
			item.back_len = 0;
			item.KeyInstruction = "HEARTTM";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HEARTSORT,
				order_str = "AT+HEARTSORT?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param306;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param306;
			}
			item.back_len = 0;
			item.KeyInstruction = "HEARTSORT";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_HEART,
				order_str = "AT+HEART?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param307;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param307;
			}
			item.back_len = 0;
			item.KeyInstruction = "HEART";
			UtilParam.ReadATOrderList.Add(item);
			// HEART, the last per-channel query, holds 38; position is 39 here, the index APN is about
			// to receive. This is a fixed literal and is not taken from position: if entries are added
			// or removed earlier in the list, it must be updated by hand.
			MainService.end_socket_index = 38;
			// APN, at index 39, is the first entry past end_socket_index. The inclusive span from
			// start_socket_index to end_socket_index therefore covers 38 − 9 + 1 = 30 entries, TCP
			// through HEART.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_APN,
				order_str = "AT+APN?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param308;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param308;
			}
			item.back_len = 0;
			item.KeyInstruction = "APN";
			UtilParam.ReadATOrderList.Add(item);
			// SDPEN, NATEN, UATEN and WKMOD follow APN at indexes 40 to 43, outside the span held
			// by the two MainService index fields.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_SDPEN,
				order_str = "AT+SDPEN?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param309;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param309;
			}
			item.back_len = 0;
			item.KeyInstruction = "SDPEN";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_NATEN,
				order_str = "AT+NATEN?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param310;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param310;
			}
			item.back_len = 0;
			item.KeyInstruction = "NATEN";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_UATEN,
				order_str = "AT+UATEN?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param311;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param311;
			}
			item.back_len = 0;
			item.KeyInstruction = "UATEN";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_WKMOD,
				order_str = "AT+WKMOD?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param312;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param312;
			}
			item.back_len = 0;
			item.KeyInstruction = "WKMOD";
			UtilParam.ReadATOrderList.Add(item);
			// The POLL entries, POLLWARN through POLLITEMREPLAY, take indexes 44 to 53. Their keys
			// all start with "POLL", and so does the key of the plain POLL entry at 47. Any key
			// comparison elsewhere has to tell these apart by the whole word.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLLWARN,
				order_str = "AT+POLLWARN?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param313;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param313;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLLWARN";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLLERRVALUE,
				order_str = "AT+POLLERRVALUE?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param314;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param314;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLLERRVALUE";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLLSMART,
				order_str = "AT+POLLSMART?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param315;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param315;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLLSMART";
			UtilParam.ReadATOrderList.Add(item);
			// POLL is index 47. Its key "POLL" is a leading part of the POLLWARN, POLLERRVALUE,
			// POLLSMART, POLLCUSTOMJSON, POLLITEM, POLLFORMULA, POLLITEMWARN, POLLREPLAY and
			// POLLITEMREPLAY keys.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLL,
				order_str = "AT+POLL?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param316;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param316;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLL";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLLCUSTOMJSON,
				order_str = "AT+POLLCUSTOMJSON?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param317;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param317;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLLCUSTOMJSON";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLLITEM,
				order_str = "AT+POLLITEM?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param318;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param318;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLLITEM";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLLFORMULA,
				order_str = "AT+POLLFORMULA?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param319;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param319;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLLFORMULA";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLLITEMWARN,
				order_str = "AT+POLLITEMWARN?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param320;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param320;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLLITEMWARN";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLLREPLAY,
				order_str = "AT+POLLREPLAY?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param321;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param321;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLLREPLAY";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_POLLITEMREPLAY,
				order_str = "AT+POLLITEMREPLAY?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param322;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param322;
			}
			item.back_len = 0;
			item.KeyInstruction = "POLLITEMREPLAY";
			UtilParam.ReadATOrderList.Add(item);
			// LOCATION takes index 54. The separate LOCA entry further down, at 60, has the key
			// "LOCA", which is also the start of "LOCATION".
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_LOCATION,
				order_str = "AT+LOCATION?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param323;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param323;
			}
			item.back_len = 0;
			item.KeyInstruction = "LOCATION";
			UtilParam.ReadATOrderList.Add(item);
			// SIMSWITCH takes index 55, and CACHE takes 56.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_SIMSWITCH,
				order_str = "AT+SIMSWITCH?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param324;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param324;
			}
			item.back_len = 0;
			item.KeyInstruction = "SIMSWITCH";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_CACHE,
				order_str = "AT+CACHE?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param325;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param325;
			}
			item.back_len = 0;
			item.KeyInstruction = "CACHE";
			UtilParam.ReadATOrderList.Add(item);
			// PMMODE, PMCONF1 and PMCONF2 take indexes 57 to 59. Their label numbers run 326 to
			// 328, one per entry, in the same order.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_PMMODE,
				order_str = "AT+PMMODE?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param326;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param326;
			}
			item.back_len = 0;
			item.KeyInstruction = "PMMODE";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_PMCONF1,
				order_str = "AT+PMCONF1?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param327;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param327;
			}
			item.back_len = 0;
			item.KeyInstruction = "PMCONF1";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_PMCONF2,
				order_str = "AT+PMCONF2?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param328;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param328;
			}
			item.back_len = 0;
			item.KeyInstruction = "PMCONF2";
			UtilParam.ReadATOrderList.Add(item);
			// LOCA takes index 60 and label number 329. Its key "LOCA" differs from the LOCATION
			// key only by the missing "TION".
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_LOCA,
				order_str = "AT+LOCA?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param329;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param329;
			}
			item.back_len = 0;
			item.KeyInstruction = "LOCA";
			UtilParam.ReadATOrderList.Add(item);
			// CHANNEL takes index 61, and RSTIM after it takes 62.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_CHANNEL,
				order_str = "AT+CHANNEL?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param330;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param330;
			}
			item.back_len = 0;
			item.KeyInstruction = "CHANNEL";
			UtilParam.ReadATOrderList.Add(item);
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_RSTIM,
				order_str = "AT+RSTIM?\r\n"
			};
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param331;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param331;
			}
			item.back_len = 0;
			item.KeyInstruction = "RSTIM";
			UtilParam.ReadATOrderList.Add(item);
			// This is the last entry, index 63. After it, position would be 64, which equals the number
			// of entries appended by this call.
			item = new Entity.ATOrder
			{
				index = position++,
				readATEnum = ReadATEnum.AT_PRECISE_NUM,
				order_str = "AT+PRECISE_NUM?\r\n"
			};
			// The language test works here as for VER. Label number 332 is the highest used, and
			// it matches the last localized entry.
			if (UtilParam.lang.Equals("en"))
			{
				item.info_str = LangEnglish.lang_ui_param332;
			}
			else
			{
				item.info_str = LangChinese.lang_ui_param332;
			}
			item.back_len = 0;
			item.KeyInstruction = "PRECISE_NUM";
			// After this Add, the list holds 64 more entries than it did on entry. Nothing after
			// this point resets position or checks the count.
			UtilParam.ReadATOrderList.Add(item);
		}
	}
}
