/*
 * Connects .NET code to JavaScript running in the host's web views. Incoming calls reach
 * JsCallback, which reads channel, viewName and message, then tries that channel's single callback
 * handler and then its multicast event handlers. Replies are JSON: retCode 0 when a handler ran, 1
 * otherwise. Outgoing events go through EmitJavaScriptEvent, which serializes the data and passes
 * it to the native acjsInvokeAsync. Both handler dictionaries are static and shared by every view,
 * so a channel must be registered before its messages arrive.
 */
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Autodesk.Civil.IDDA.Client;

namespace Autodesk.Civil.IDDA;

public class WebInterop
{
    /// <param name="name">JavaScript event name which will trigger an event in browser.</param>
    /// <param name="jsonArgs">Event message format in json, stringified.</param>
    [DllImport("AcJsCoreStub.crx", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
    public static extern int acjsInvokeAsync(string name, string jsonArgs);

    public delegate object? JsCallbackHandler(string viewName, JToken message);

    public delegate void JsEventHandler(string viewName, JToken message);

    private static readonly Dictionary<string, JsCallbackHandler> m_handlers = new();

    private static readonly Dictionary<string, JsEventHandler> m_eventHandlers = new();

    public static void RegisterCallback(string channel, JsCallbackHandler handler)
    {
        // Dictionary.Add throws if the channel already has a callback, so each channel holds at
        // most one.
        m_handlers.Add(channel, handler);
    }

    public static void UnregisterCallback(string channel, JsCallbackHandler handler)
    {
        // The callback is removed only when the given handler is the one stored, so one caller
        // cannot drop another's callback.
        if (m_handlers.TryGetValue(channel, out var value) && value == handler) m_handlers.Remove(channel);
    }

    public static void RegisterEvent(string channel, JsEventHandler handler)
    {
        // New handler + existing delegate makes a multicast delegate, so several listeners share a
        // channel; the newest runs first.
        if (m_eventHandlers.TryGetValue(channel, out var value)) handler += value;

        m_eventHandlers[channel] = handler;
    }

    public static void UnregisterEvent(string channel, JsEventHandler handler)
    {
        if (m_eventHandlers.TryGetValue(channel, out var value))
        {
            // Delegate.Remove drops the last matching entry; when none remain it returns null and
            // the channel is deleted.
            var newEventHandler = (JsEventHandler)Delegate.Remove(value, handler);
            if (newEventHandler != null)
                m_eventHandlers[channel] = newEventHandler;
            else
                m_eventHandlers.Remove(channel);
        }
    }

    [JavaScriptCallback("IDDA_JsCallback")]
    public static string JsCallback(string payload)
    {
        var json = JObject.Parse(payload);
        if (json is null || !json.ContainsKey("channel") || !json.ContainsKey("viewName") ||
            !json.ContainsKey("message"))
            return "{\"retCode\":1}";

        var channel = json["channel"]!.ToString();
        var viewName = json["viewName"]!.ToString();
        var message = json["message"]!;

        // A callback returning null does not end dispatch, so event handlers on the same channel
        // still run. For example, a return value of 5 yields {"retCode":0,"retValue":5}.
        if (m_handlers.TryGetValue(channel, out var callbackHandler))
        {
            var retMsg = callbackHandler?.Invoke(viewName, message);
            if (retMsg is not null)
            {
                var retObj = new Dictionary<string, object?>
                {
                    { "retCode", 0 },
                    { "retValue", retMsg }
                };
                return ObjectToJson(retObj);
            }
        }

        if (m_eventHandlers.TryGetValue(channel, out var eventHandler))
        {
            if (eventHandler != null) eventHandler(viewName, message);

            return "{\"retCode\":0}";
        }

        // Reached when no event handler is registered, including when a callback returned null.
        return "{\"retCode\":1}";
    }

    public static bool EmitJavaScriptEvent(string channel, object message)
    {
        var param = new Dictionary<string, object>
        {
            { "channel", channel },
            { "message", message }
        };
        // Returns true only when the native call reports 0.
        return acjsInvokeAsync("IDDA.emitEvent", ObjectToJson(param)) == 0;
    }

    public static string ObjectToJson(object obj)
    {
        // Symbol writes NaN and Infinity as bare JSON tokens instead of quoted strings.
        var serializerSettings = new JsonSerializerSettings
        {
            FloatFormatHandling = FloatFormatHandling.Symbol
        };

        return JsonConvert.SerializeObject(obj, serializerSettings);
    }
}
