// The host's part, which the VALRELIO runtime does when it loads the module: reads lines of
// `<Page> <Action> <JSON array of arguments>` from standard input, calls the action of the page's
// controller and prints its result as one line of JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.WebUI.Controllers;
using VALRELIO.Runtime.WebUI.Direct;
using VALRELIO.ScheduleManager.Controllers;

namespace ScheduleHost
{
    /// <summary>
    /// Main reads one request per input line and hands it to Call, which finds the page and action
    /// by reflection and converts each JSON argument with Convert. The result then passes through
    /// Plain before it is serialized. Each non-blank line gets one output line: the result, "ok",
    /// or an error object.
    /// </summary>
    internal static class Program
    {
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            PropertyNameCaseInsensitive = true
        };

        private static void Main()
        {
            // The page types are collected once, from the assembly that holds
            // MainTaskUIController, and reused for every request.
            Type[] pages = typeof(MainTaskUIController).Assembly.GetTypes().Where(t => typeof(PageUIController).IsAssignableFrom(t)).ToArray();
            string line;
            // ReadLine gives null at end of input, which ends the loop and so the process.
            while ((line = Console.ReadLine()) != null)
            {
                // Blank or whitespace-only lines are skipped and produce no output.
                if (line.Trim().Length == 0)
                    continue;
                try
                {
                    Console.WriteLine(Call(pages, line));
                }
                catch (Exception e)
                {
                    // Invoke wraps an exception thrown inside the action in a
                    // TargetInvocationException, so the inner exception is unwrapped to report the
                    // action's own message. Errors raised before the invoke, such as an unknown
                    // page, pass through unchanged. One failing line does not stop the loop.
                    Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    Console.WriteLine(JsonSerializer.Serialize(new Dictionary<string, string> { { "error", cause.Message } }, Json));
                }
            }
        }

        private static string Call(Type[] pages, string line)
        {
            // The line is split into at most three parts so that the JSON array keeps its inner
            // spaces. For example, `Task GetList [0, 10]` gives "Task", "GetList" and "[0, 10]".
            string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            // Since the line is not blank, fewer than two parts means it held a single word.
            if (parts.Length < 2)
                throw new ArgumentException("expected: <Page> <Action> <JSON array of arguments>");
            // A page matches when its BusinessAttribute name ends with a dot plus the first word,
            // so "Task" matches "Schedule.Task" but not "Schedule.MainTask". Pages without the
            // attribute are passed over, and the first match wins.
            Type page = pages.FirstOrDefault(t => t.GetCustomAttribute<BusinessAttribute>()?.Name.EndsWith("." + parts[0]) == true);
            if (page == null)
                throw new ArgumentException("no page " + parts[0]);
            // The action must be a public method with that exact, case-sensitive name and a
            // UIActionAttribute. Among overloads, the first one found is used.
            MethodInfo action = page.GetMethods().FirstOrDefault(m => m.Name == parts[1] && m.IsDefined(typeof(UIActionAttribute)));
            if (action == null)
                throw new ArgumentException("no action " + parts[1] + " on " + parts[0]);
            // A missing third part means no arguments. Otherwise the third part must be a JSON
            // array, or Deserialize throws and Main reports the error.
            JsonElement[] arguments = parts.Length > 2 ? JsonSerializer.Deserialize<JsonElement[]>(parts[2]) : new JsonElement[0];
            ParameterInfo[] parameters = action.GetParameters();
            // Arguments are matched by count and position only, so optional parameters must still
            // be given. The message lists the signature, for example "GetList takes Int32 page,
            // Int32 size".
            if (arguments.Length != parameters.Length)
                throw new ArgumentException(action.Name + " takes " + string.Join(", ", parameters.Select(p => p.ParameterType.Name + " " + p.Name)));
            object[] values = parameters.Select((p, i) => Convert(arguments[i], p.ParameterType)).ToArray();
            // A new controller is created through its parameterless constructor for every call, so
            // no instance state carries over from one line to the next.
            object result = action.Invoke(Activator.CreateInstance(page), values);
            // A void action prints "ok" unquoted, which is not JSON. Any other result, null
            // included, goes through Plain and then the serializer.
            return action.ReturnType == typeof(void) ? "ok" : JsonSerializer.Serialize(Plain(result), Json);
        }

        /// <summary>
        /// The argument as the parameter's type: an object into an entity, its settable and its list
        /// properties, else as JSON reads it.
        /// </summary>
        private static object Convert(JsonElement argument, Type type)
        {
            // Only a JSON object aimed at a SimpleEntity type is built by hand here. Numbers,
            // strings, arrays, null and objects for other types are all left to System.Text.Json
            // with the shared options.
            if (argument.ValueKind != JsonValueKind.Object || !typeof(SimpleEntity).IsAssignableFrom(type))
                return argument.Deserialize(type, Json);
            object entity = Activator.CreateInstance(type);
            // Each JSON member must match a public instance property, found ignoring case, so
            // {"taskName":"a"} sets TaskName. An unknown member fails the whole request rather
            // than being dropped.
            foreach (JsonProperty value in argument.EnumerateObject())
            {
                PropertyInfo property = type.GetProperty(value.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    throw new ArgumentException(type.Name + " has no property " + value.Name);
                if (property.CanWrite)
                {
                    // The conversion is recursive, so a nested object aimed at an entity-typed
                    // property also becomes an entity.
                    property.SetValue(entity, Convert(value.Value, property.PropertyType));
                    continue;
                }
                // A read-only property is taken as a list the entity already holds, and its JSON
                // value must be an array. Each item is converted to the property type's first
                // generic argument and appended after any items already there.
                IList list = (IList)property.GetValue(entity);
                foreach (JsonElement item in value.Value.EnumerateArray())
                    list.Add(Convert(item, property.PropertyType.GetGenericArguments()[0]));
            }
            return entity;
        }

        /// <summary>
        /// The result as JSON writes it: an entity as its properties, enum items by name, a pager as
        /// its total and rows.
        /// </summary>
        private static object Plain(object value)
        {
            // The pager check runs first, so a pager is written as Total and Rows even if it is
            // also an entity or enumerable.
            IWebUIPager pager = value as IWebUIPager;
            if (pager != null)
                return new Dictionary<string, object> { { "Total", pager.Total }, { "Rows", Plain(pager.Rows) } };
            // An enum item is written as its ToString text.
            if (value is VALRELIOEnum)
                return value.ToString();
            // An entity becomes a dictionary of its public properties by name, each reduced
            // recursively. A getter that throws fails the request.
            if (value is SimpleEntity)
                return value.GetType().GetProperties().ToDictionary(p => p.Name, p => Plain(p.GetValue(value)));
            // Strings are enumerable over their characters, so they are excluded to stay strings.
            // Other sequences, dictionaries included, become lists of their reduced items.
            if (value is IEnumerable && !(value is string))
                return ((IEnumerable)value).Cast<object>().Select(Plain).ToList();
            // Numbers, dates, null and other objects reach the serializer unchanged.
            return value;
        }
    }
}
