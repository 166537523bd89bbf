/*
 * Reads and writes the polymorphic info objects. CanConvert claims the base types listed in
 * Globals, ReadJson builds the concrete class named by the object's $typeid, and WriteJson emits
 * each readable public property itself.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class InfoObj_base_Converter : JsonConverter {
  public override bool CanConvert(System.Type objectType){
    Globals.Initialize_globals();
    return Globals.global_types.Contains(objectType);
  }

  public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer){
    Globals.Initialize_globals();
    if (reader.TokenType == JsonToken.Null) return null;
    var obj = JObject.Load(reader);
    var typeid = obj["$typeid"]?.Value<string>();
    if (typeid != null && Globals.global_typeid2ClassType_dict.TryGetValue(typeid, out System.Type derivedType)){
      // There is no recursion here: the mapped concrete classes are not in global_types, so
      // CanConvert declines them.
      return obj.ToObject(derivedType, serializer);
    }else{
      // Reached for a missing $typeid as well as for an unmapped one.
      throw new System.Exception("Unknown type");
    }
  }

  public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer){
    JObject jo = new JObject();
    var t = value.GetType();

    foreach (System.Reflection.PropertyInfo prop in t.GetProperties()) {
      if(prop.CanRead){
        var member_val = prop.GetValue(value);
        var jsonProp = (JsonPropertyAttribute)Attribute.GetCustomAttribute(prop, typeof(JsonPropertyAttribute));
        // A JsonProperty name wins over the property's own name.
        jo.Add(jsonProp?.PropertyName ?? prop.Name, member_val == null ? JValue.CreateNull() : JToken.FromObject(member_val, serializer));
      }
    }
    jo.WriteTo(writer);
  }
}
