// Stand-in for the ShareSDK plug-in: the platform list waits for the host to Pick or Cancel.
using System;
using System.Collections;
using Newtonsoft.Json;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum ResponseState { Begin, Success, Fail, Cancel }

    public enum PlatformType { WeChat, WeChatMoments, QQ, SinaWeibo }

    public enum ContentType { Auto, Text, Image, Webpage }

    public class ShareContent
    {
        public Hashtable Params = new Hashtable();

        public void SetText(string s) { Params["text"] = s; }
        public void SetImageUrl(string s) { Params["imageUrl"] = s; }
        public void SetTitle(string s) { Params["title"] = s; }
        public void SetTitleUrl(string s) { Params["titleUrl"] = s; }
        public void SetSite(string s) { Params["site"] = s; }
        public void SetSiteUrl(string s) { Params["siteUrl"] = s; }
        public void SetUrl(string s) { Params["url"] = s; }
        public void SetShareType(ContentType t) { Params["type"] = t; }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler shareHandler;
        // Host side: the content waiting for a platform, and the platforms on the list.
        public ShareContent Pending;
        public PlatformType[] Offered;
        int reqID;

        /// <summary>
        /// x and y are ignored here and nothing appears on screen, unlike the plug-in's own call,
        /// which opens a platform menu. The content only waits for Pick or Cancel.
        /// </summary>
        public void ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            Pending = content;
            Offered = platforms ?? (PlatformType[])Enum.GetValues(typeof(PlatformType));
        }

        // Only a platform on the list can be picked; the list closes before the handler runs.
        public void Pick(PlatformType p)
        {
            if (Pending == null || Array.IndexOf(Offered, p) < 0)
            {
                return;
            }
            Hashtable result = new Hashtable(Pending.Params);
            result["platform"] = p;
            Pending = null;
            Offered = null;
            shareHandler?.Invoke(++reqID, ResponseState.Success, p, result);
        }

        public void Cancel()
        {
            if (Pending == null)
            {
                return;
            }
            PlatformType p = Offered.Length > 0 ? Offered[0] : default(PlatformType);
            Pending = null;
            Offered = null;
            shareHandler?.Invoke(++reqID, ResponseState.Cancel, p, new Hashtable());
        }
    }

    public static class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            return JsonConvert.SerializeObject(json);
        }
    }
}
