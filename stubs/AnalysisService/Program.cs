// Stand-in for the cloud analysis service and its notification service: it checks the submitted model and derives results by a simple rule from it; the hydraulic simulation is not rebuilt.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.AnalysisService;

/// <summary>
/// Serves on 127.0.0.1, for a bearer token whose payload holds a <c>userid</c> claim (401 without one):
/// <c>/{service}/v2/analysis-validations/...</c> and <c>/{service}/v2/analyses/...</c> (any service name),
/// <c>/fevnt/v1/credentials</c> and <c>/fevnt/v1/subscriptions</c>; and, for the subscribe key it hands out,
/// <c>/v2/subscribe/{subscribeKey}/{channels}/0?tt=N</c>, where the messaging client stand-in long-polls the
/// status messages published to its channels. Unknown ids give 404, another user's runs 403, bodies that are not
/// JSON 400.
/// </summary>
public static class Program
{
    private const int StepMilliseconds = 300;
    private const double MinimumLength = 0.1;
    private const double MaximumLength = 10000;

    private static readonly object gate = new();
    private static readonly Dictionary<string, Validation> validations = new();
    private static readonly Dictionary<string, Analysis> analyses = new();
    private static readonly Dictionary<string, JObject> subscriptions = new();
    private static readonly List<(string Channel, string Message)> published = new();
    private static readonly string subscribeKey = "sub-c-" + Guid.NewGuid();
    private static readonly string cipherKey = Guid.NewGuid().ToString("N");

    /// <summary>Listens on the port given (none or 0: a free one) and prints the base URL.</summary>
    public static void Main(string[] args)
    {
        Console.WriteLine(Start(args.Length > 0 ? int.Parse(args[0]) : 0));
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Starts listening on 127.0.0.1 (a free port when port is 0) and returns the base URL.</summary>
    public static string Start(int port)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }

        var baseUrl = $"http://127.0.0.1:{port}";
        var listener = new HttpListener();
        listener.Prefixes.Add(baseUrl + "/");
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                var context = listener.GetContext();
                new Thread(() => Serve(context)) { IsBackground = true }.Start();
            }
        }) { IsBackground = true }.Start();
        return baseUrl;
    }

    private static void Serve(HttpListenerContext context)
    {
        (int status, JToken reply) answer;
        try
        {
            answer = Route(context.Request);
        }
        catch (JsonException)
        {
            answer = (400, Message("Malformed JSON"));
        }
        catch (Exception e)
        {
            answer = (500, Message(e.Message));
        }

        context.Response.StatusCode = answer.status;
        if (answer.reply != null)
        {
            var bytes = Encoding.UTF8.GetBytes(answer.reply.ToString(Formatting.None));
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
        context.Response.Close();
    }

    private static (int, JToken) Route(HttpListenerRequest request)
    {
        var path = request.Url.AbsolutePath.TrimEnd('/');
        var method = request.HttpMethod;

        var subscribe = Regex.Match(path, "^/v2/subscribe/([^/]+)/([^/]+)/0$");
        if (subscribe.Success)
        {
            // With tt=0 this stub returns every message published so far on the channels, waiting
            // if there is none yet. A real PubNub subscribe with timetoken 0 answers at once with
            // the current timetoken and no messages.
            return subscribe.Groups[1].Value == subscribeKey
                ? (200, Poll(subscribe.Groups[2].Value.Split(','), int.Parse(request.QueryString["tt"] ?? "0")))
                : (403, Message("Invalid subscribe key"));
        }

        var user = UserOf(request.Headers["Authorization"]);
        if (user == null)
        {
            return (401, Message("Unauthorized"));
        }

        var body = method == "POST" ? JToken.Parse(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd()) : null;

        var notification = Regex.Match(path, "^/fevnt/v1/(credentials|subscriptions)(?:/([^/]+))?$");
        if (notification.Success)
        {
            return Notifications(method, notification.Groups[1].Value, notification.Groups[2].Value, user, body, request.QueryString["entityUrn"]);
        }

        var service = Regex.Match(path, "^/[^/]+/v2/(analysis-validations|analyses)/([^/]+)(/details|/result-summary)?$");
        if (!service.Success)
        {
            return (404, Message("Not found"));
        }

        var (resource, id, tail) = (service.Groups[1].Value, service.Groups[2].Value, service.Groups[3].Value);
        var input = body?["input"];
        if (method == "POST" && tail == "")
        {
            if (id != "swmmifd")
            {
                return (404, Message("Unknown engine " + id));
            }
            if (input is not JObject)
            {
                return (400, Message("The body has no input"));
            }
            if (resource == "analysis-validations")
            {
                return (201, new JObject { ["validationRunId"] = Validate(input, user).Id });
            }

            var validationId = (string)input["validationId"];
            Validation validation;
            lock (gate)
            {
                validation = validationId == null ? Validate(input, user) : validations.TryGetValue(validationId, out var found) ? found : null;
            }
            if (validation == null || validation.UserId != user)
            {
                return validation == null ? (404, Message("Unknown validation")) : (403, Message("Forbidden"));
            }

            var analysis = new Analysis { UserId = user, Validation = validation, Total = Runs(validation.Model).Count };
            lock (gate)
            {
                analyses.Add(analysis.Id, analysis);
            }
            new Thread(() => Simulate(analysis)) { IsBackground = true }.Start();
            return (201, new JObject { ["analysisId"] = analysis.Id });
        }

        if (method != "GET" || (resource == "analysis-validations" ? tail == "/result-summary" : tail == "/details"))
        {
            return (404, Message("Not found"));
        }
        if (resource == "analysis-validations")
        {
            return Find(validations, id, user, validation => tail == "/details" ? validation.Findings : ValidationStatus(validation));
        }
        return Find(analyses, id, user, analysis => tail == "" ? AnalysisStatus(analysis)
            : analysis.Status == "SUCCEEDED" ? Results(analysis) : null);
    }

    private static (int, JToken) Find<T>(Dictionary<string, T> runs, string id, string user, Func<T, JToken> reply) where T : Run
    {
        lock (gate)
        {
            if (!runs.TryGetValue(id, out var run))
            {
                return (404, Message("Not found"));
            }
            if (run.UserId != user)
            {
                return (403, Message("Forbidden"));
            }
            var answer = reply(run);
            return answer == null ? (409, Message("The analysis has not succeeded")) : (200, answer);
        }
    }

    private static (int, JToken) Notifications(string method, string resource, string id, string user, JToken body, string entityUrn)
    {
        if (resource == "credentials" && method == "GET" && id == "")
        {
            return (200, new JObject { ["pubNubSubscriptionKey"] = subscribeKey, ["pubNubCipherKey"] = cipherKey });
        }

        lock (gate)
        {
            if (resource == "subscriptions" && method == "GET" && id == "")
            {
                return (200, new JObject { ["results"] = new JArray(subscriptions.Values.Where(s => (string)s["entityUrn"] == entityUrn && Owns(user, s))) });
            }
            if (resource == "subscriptions" && method == "POST" && id == "")
            {
                if (body?["channel"]?.Type != JTokenType.String || body["entityUrn"]?.Type != JTokenType.String)
                {
                    return (400, Message("A subscription needs a channel and an entityUrn"));
                }
                if (!Owns(user, body))
                {
                    return (403, Message("Forbidden"));
                }
                var subscription = (JObject)body.DeepClone();
                subscription["subscriptionId"] = Guid.NewGuid().ToString();
                subscription["created"] = Now();
                subscriptions.Add((string)subscription["subscriptionId"], subscription);
                return (201, new JObject { ["subscriptionId"] = subscription["subscriptionId"] });
            }
            if (resource == "subscriptions" && method == "DELETE" && id != "")
            {
                return subscriptions.TryGetValue(id, out var subscription) && Owns(user, subscription) && subscriptions.Remove(id)
                    ? (204, null)
                    : (404, Message("Not found"));
            }
        }
        return (404, Message("Not found"));
    }

    private static bool Owns(string user, JToken subscription) => ((string)subscription["entityUrn"])?.EndsWith(":user:" + user) == true;

    /// <summary>Answers the messages of the channels from number <paramref name="from"/> on, waiting up to 20 s for one.</summary>
    private static JToken Poll(string[] channels, int from)
    {
        var deadline = DateTime.UtcNow.AddSeconds(20);
        lock (gate)
        {
            while (true)
            {
                var messages = published.Skip(from).Where(m => channels.Contains(m.Channel))
                    .Select(m => new JObject { ["c"] = m.Channel, ["d"] = m.Message }).ToList();
                var remaining = deadline - DateTime.UtcNow;
                if (messages.Count > 0 || remaining <= TimeSpan.Zero)
                {
                    // The timetoken in t is the number of messages published so far in this stub,
                    // which the next poll passes back as tt to skip those already sent. Real
                    // PubNub timetokens are 17-digit counts of 100-nanosecond intervals since the
                    // Unix epoch.
                    return new JObject { ["t"] = new JObject { ["t"] = published.Count.ToString() }, ["m"] = new JArray(messages) };
                }
                Monitor.Wait(gate, remaining);
            }
        }
    }

    /// <summary>Sends the analysis status, as an event in a JSON string, to each subscription of its user.</summary>
    private static void Publish(Analysis analysis)
    {
        lock (gate)
        {
            foreach (var subscription in subscriptions.Values.Where(s => Owns(analysis.UserId, s)
                && ((string)s["event_type"])?.EndsWith(":entity.analysis.updated-1.0.0") == true))
            {
                var message = new JObject
                {
                    ["id"] = Guid.NewGuid().ToString(),
                    ["type"] = subscription["event_type"],
                    ["time"] = Now(),
                    ["data"] = AnalysisStatus(analysis)
                };
                published.Add(((string)subscription["channel"], message.ToString(Formatting.None)));
            }
            Monitor.PulseAll(gate);
        }
    }

    /// <summary>Moves the analysis on one step at a time (one rainfall event a step) and publishes each status.</summary>
    private static void Simulate(Analysis analysis)
    {
        Publish(analysis);
        while (analysis.CompleteTime == null)
        {
            Thread.Sleep(StepMilliseconds);
            lock (gate)
            {
                if (analysis.Validation.Status == "FAILED")
                {
                    (analysis.Status, analysis.Failure) = ("FAILED", "ValidationError");
                }
                else if (analysis.Status == "PENDING")
                {
                    analysis.Status = "RUNNING";
                }
                else if (++analysis.Succeeded == analysis.Total)
                {
                    analysis.Status = "SUCCEEDED";
                }
                if (analysis.Status is "FAILED" or "SUCCEEDED")
                {
                    analysis.CompleteTime = Now();
                }
            }
            Publish(analysis);
        }
    }

    private static JObject ValidationStatus(Validation validation)
    {
        // The first answer reports the run as still running, as a run of the real service would be at first.
        var status = validation.Polled ? validation.Status : "RUNNING";
        validation.Polled = true;
        return new JObject
        {
            ["analysisValidation"] = new JObject
            {
                ["id"] = validation.Id,
                ["status"] = status,
                ["detail"] = new JObject { ["path"] = $"/analysis-validations/{validation.Id}/details" }
            }
        };
    }

    private static JObject AnalysisStatus(Analysis analysis)
    {
        var running = analysis.Status == "RUNNING" && analysis.Succeeded < analysis.Total ? 1 : 0;
        var status = new JObject
        {
            ["id"] = analysis.Id,
            ["startTime"] = analysis.StartTime,
            ["expiresAt"] = analysis.ExpiresAt,
            ["status"] = analysis.Status,
            ["userId"] = analysis.UserId,
            ["tenantId"] = analysis.UserId,
            ["simulationProgress"] = new JObject
            {
                ["failedCount"] = 0,
                ["queuedCount"] = analysis.CompleteTime == null ? analysis.Total - analysis.Succeeded - running : 0,
                ["runningCount"] = running,
                ["succeededCount"] = analysis.Succeeded,
                ["totalCount"] = analysis.Total
            }
        };
        if (analysis.Failure != null)
        {
            status["failure"] = analysis.Failure;
            status["validationStatus"] = analysis.Validation.Findings;
        }
        if (analysis.CompleteTime != null)
        {
            status["completeTime"] = analysis.CompleteTime;
        }
        return new JObject { ["analysis"] = status };
    }

    private static Validation Validate(JToken input, string user)
    {
        var validation = new Validation { UserId = user, Model = input, Findings = Check(input) };
        lock (gate)
        {
            validations.Add(validation.Id, validation);
        }
        return validation;
    }

    /// <summary>
    /// Checks the model: its drainage systems must be there (else a schema error), each connection must join two
    /// nodes of its system and have a length in range, each node should be reached by a connection (else a warning),
    /// and the analysis criteria must hold at least one rainfall event.
    /// </summary>
    private static JObject Check(JToken input)
    {
        var findings = new JObject();
        foreach (var section in new[] { "drainageNetworks", "schema", "analysisCriteria" })
        {
            findings[section] = new JObject { ["errors"] = new JArray(), ["warnings"] = new JArray() };
        }
        void Error(string section, string path, string type, JObject detail = null)
        {
            var error = new JObject { ["type"] = type };
            if (detail != null)
            {
                error["detail"] = detail;
            }
            ((JArray)findings[section]["errors"]).Add(new JObject { ["errorPath"] = path, ["error"] = error });
        }

        if (input["$value"]?["drainageSystems"] is not JObject systems)
        {
            Error("schema", "$['$value']['drainageSystems']", "JSON failed schema");
            return findings;
        }

        foreach (var system in systems.Properties())
        {
            var systemPath = $"$['$value']['drainageSystems']['{system.Name}']";
            var nodes = new[] { "structures", "stormWaterControls" }.SelectMany(category => Elements(system.Value, category).Select(node => (category, node.Id))).ToList();
            var reached = new HashSet<string>();
            foreach (var connection in Elements(system.Value, "connections"))
            {
                var path = $"{systemPath}['connections']['{connection.Id}']['{connection.Component}']['$value']";
                foreach (var end in new[] { "startStructureReference", "endStructureReference" })
                {
                    var node = (string)connection.Value[end]?["objectId"]?["id"];
                    if (nodes.Any(n => n.Id == node))
                    {
                        reached.Add(node);
                    }
                    else
                    {
                        Error("drainageNetworks", $"{path}['{end}']", "Missing Node");
                    }
                }
                var length = (double?)connection.Value["length"] ?? 0;
                if (length < MinimumLength || length > MaximumLength)
                {
                    Error("drainageNetworks", $"{path}['length']", "Range", new JObject { ["value"] = length, ["rangeMin"] = MinimumLength, ["rangeMax"] = MaximumLength });
                }
            }
            foreach (var (category, id) in nodes.Where(n => !reached.Contains(n.Id)))
            {
                ((JArray)findings["drainageNetworks"]["warnings"]).Add(new JObject
                {
                    ["errorPath"] = $"{systemPath}['{category}']['{id}']",
                    ["warning"] = new JObject { ["type"] = "Unconnected Node", ["detail"] = new JObject { ["description"] = "No connection reaches this node." } }
                });
            }
        }

        if (Runs(input).Count == 0)
        {
            Error("analysisCriteria", "$['$value']['analysisCriteria']", "Missing Rainfall");
        }
        return findings;
    }

    /// <summary>The analysis runs of the model: one for each storm of each rainfall of its analysis criteria.</summary>
    private static List<(JToken Rainfall, JToken Storm)> Runs(JToken input)
    {
        var criteria = Component(input["$value"]?["analysisCriteria"]).Value;
        return ((criteria?["rainfalls"] as JArray) ?? new JArray())
            .SelectMany(rainfall => ((rainfall["$value"]?["stormDetails"] as JArray) ?? new JArray()).Select(storm => (rainfall, storm)))
            .ToList();
    }

    /// <summary>
    /// The result summary: for each run k (from 1) and each element, depth 0.1·k and velocity 0.5·k, flow 0.05·k
    /// (a connection's times its barrels), inflow 0.00001·k·area; levels are the invert levels plus the depth.
    /// </summary>
    private static JObject Results(Analysis analysis)
    {
        var model = analysis.Validation.Model;
        var systems = ((JObject)model["$value"]["drainageSystems"]).Properties().Select(p => p.Value).ToList();
        List<Element> All(string category) => systems.SelectMany(system => Elements(system, category)).ToList();
        var runs = new JArray();
        foreach (var ((rainfall, storm), k) in Runs(model).Select((run, index) => (run, index + 1)))
        {
            var runId = $"{analysis.Id}-{k}";
            double depth = 0.1 * k, velocity = 0.5 * k, flow = 0.05 * k, head = velocity * velocity / 19.62;
            var inverts = new Dictionary<string, double>();
            var connections = new JObject();
            foreach (var connection in All("connections"))
            {
                double up = (double?)connection.Value["upstreamInvertLevel"] ?? 0, down = (double?)connection.Value["downstreamInvertLevel"] ?? 0;
                var connectionFlow = flow * ((double?)connection.Value["numberOfBarrels"] ?? 1);
                foreach (var (end, level) in new[] { ("startStructureReference", up), ("endStructureReference", down) })
                {
                    var node = (string)connection.Value[end]?["objectId"]?["id"] ?? "";
                    inverts[node] = inverts.TryGetValue(node, out var lowest) ? Math.Min(lowest, level) : level;
                }
                connections[connection.Id] = Summary("connection", connection.Id, new JObject
                {
                    ["connectionReference"] = Reference(connection.Id),
                    ["analysisRunReference"] = Reference(runId),
                    ["maximumFlow"] = connectionFlow,
                    ["maximumVelocity"] = velocity,
                    ["maximumDepth"] = depth,
                    ["totalDischargeVolume"] = connectionFlow * 3600,
                    ["capacity"] = "Partially Full",
                    ["flowCapacity"] = "Upstream Control",
                    ["status"] = "Normal",
                    ["hydraulicGradeLineUpstream"] = up + depth,
                    ["hydraulicGradeLineDownstream"] = down + depth,
                    ["energyGradeLineUpstream"] = up + depth + head,
                    ["energyGradeLineDownstream"] = down + depth + head
                });
            }

            JObject Node(Element node)
            {
                var level = (inverts.TryGetValue(node.Id, out var invert) ? invert : (double?)node.Value["invertLevel"] ?? 0) + depth;
                return new JObject
                {
                    ["connectedNodeReference"] = Reference(node.Id),
                    ["analysisRunReference"] = Reference(runId),
                    ["maximumOutflows"] = new JArray(flow),
                    ["overallMaximumInflow"] = flow,
                    ["totalInflowVolume"] = flow * 3600,
                    ["maximumOutflow"] = flow,
                    ["maximumOutfallOutflow"] = 0.0,
                    ["totalDischargeVolume"] = flow * 3600,
                    ["totalDischargeVolumes"] = new JArray(flow * 3600),
                    ["maximumDepth"] = depth,
                    ["maximumLevel"] = level,
                    ["maximumVolume"] = 0.0,
                    ["maximumFloodedVolume"] = 0.0,
                    ["status"] = "Normal"
                };
            }
            var structures = new JObject();
            foreach (var structure in All("structures"))
            {
                var value = Node(structure);
                value["hydraulicGradeLine"] = value["energyGradeLine"] = value["maximumLevel"];
                structures[structure.Id] = Summary("structure", structure.Id, value);
            }
            var stormWaterControls = new JObject();
            foreach (var stormWaterControl in All("stormWaterControls"))
            {
                var value = Node(stormWaterControl);
                value["maximumDownstreamDepth"] = value["maximumUpstreamDepth"] = depth;
                value["maximumAverageDepths"] = value["maximumDownstreamDepths"] = value["maximumUpstreamDepths"] = new JArray(depth);
                value["maximumDownstreamLevel"] = value["maximumUpstreamLevel"] = value["maximumLevel"];
                value["hydraulicGradeLineUpstream"] = value["hydraulicGradeLineDownstream"] = value["maximumLevel"];
                value["energyGradeLineUpstream"] = value["energyGradeLineDownstream"] = value["maximumLevel"];
                value["percentageAvailable"] = Math.Max(0, 100 - 10 * k);
                value["totalLostVolume"] = 0.0;
                stormWaterControls[stormWaterControl.Id] = Summary("stormWaterControl", stormWaterControl.Id, value);
            }
            var inflows = new JObject();
            var totalInflow = 0.0;
            foreach (var inflow in All("inflows"))
            {
                var maximumInflow = 0.00001 * k * ((double?)inflow.Value["area"] ?? 0);
                totalInflow += maximumInflow;
                inflows[inflow.Id] = Summary("inflow", inflow.Id, new JObject
                {
                    ["inflowReference"] = Reference(inflow.Id),
                    ["analysisRunReference"] = Reference(runId),
                    ["maximumInflow"] = maximumInflow,
                    ["totalInflowVolume"] = maximumInflow * 3600
                });
            }

            var run = Summary("analysisRun", runId, new JObject
            {
                ["analysisCriteriaReference"] = Reference((string)model["$value"]["analysisCriteria"]?["id"] ?? ""),
                ["eventId"] = (string)storm["guid"] ?? "",
                ["maximumInflow"] = totalInflow,
                ["totalInflowVolume"] = totalInflow * 3600,
                ["totalDischargeVolume"] = totalInflow * 3600,
                ["rainfallVolume"] = totalInflow * 3600,
                ["totalLostVolume"] = 0.0,
                ["maximumOutflow"] = totalInflow,
                ["maximumVolume"] = 0.0,
                ["maximumFloodedVolume"] = 0.0,
                ["runoffReductionRate"] = 0.0
            });
            run["water.results.eventMapping"] = new JObject
            {
                ["$typeid"] = "autodesk.aec.water:component.results.eventMapping-1.0.0",
                ["$value"] = new JObject
                {
                    ["eventId"] = (string)storm["guid"] ?? "",
                    ["rainfallId"] = (string)rainfall["$value"]?["guid"] ?? "",
                    ["rainfallType"] = (string)rainfall["$typeid"] ?? "",
                    ["stormId"] = (string)storm["guid"] ?? "",
                    ["increaseStormId"] = (string)rainfall["$value"]?["increaseRainfalls"]?.FirstOrDefault()?["guid"] ?? ""
                }
            };
            runs.Add(new JObject
            {
                ["resultSummaries.analysisRun"] = run,
                ["connectionSummaryResults"] = connections,
                ["structureSummaryResults"] = structures,
                ["inflowSummaryResults"] = inflows,
                ["stormWaterControlSummaryResults"] = stormWaterControls
            });
        }

        return new JObject
        {
            ["results"] = new JObject
            {
                ["$APS.JSON"] = "1.0.0",
                ["$typeid"] = "autodesk.aec.water.payload:idda.results-1.0.0",
                ["$value"] = new JObject { ["name"] = "IDDA results json", ["results.analysisRuns"] = runs }
            }
        };
    }

    private static JObject Summary(string kind, string id, JObject value) => new()
    {
        ["id"] = id,
        [$"water.resultSummaries.{kind}"] = new JObject { ["$typeid"] = $"autodesk.aec.water:component.resultSummaries.{kind}-1.0.0", ["$value"] = value }
    };

    private static JObject Reference(string id) => new() { ["objectId"] = new JObject { ["id"] = id } };

    /// <summary>The elements of one category of a drainage system, each with its "water." component's value (the component itself where it holds no "$value", as the analysis criteria).</summary>
    private static IEnumerable<Element> Elements(JToken system, string category) =>
        ((system[category] as JObject)?.Properties() ?? []).Select(element =>
        {
            var component = Component(element.Value);
            return new Element(element.Name, component.Name, component.Value ?? new JObject());
        });

    private static (string Name, JToken Value) Component(JToken element)
    {
        var component = (element as JObject)?.Properties().FirstOrDefault(p => p.Name.StartsWith("water."));
        return (component?.Name ?? "", component?.Value["$value"] ?? component?.Value);
    }

    /// <summary>The <c>userid</c> claim of a bearer token's payload; the signature is not checked.</summary>
    private static string UserOf(string authorization)
    {
        var parts = authorization?.StartsWith("Bearer ") == true ? authorization.Substring(7).Split('.') : [];
        if (parts.Length < 2)
        {
            return null;
        }
        try
        {
            var payload = parts[1].Replace('-', '+').Replace('_', '/');
            payload += new string('=', (4 - payload.Length % 4) % 4);
            return (string)(JToken.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload))) as JObject)?["userid"];
        }
        catch (Exception e) when (e is FormatException or JsonException)
        {
            return null;
        }
    }

    private static JObject Message(string message) => new() { ["message"] = message };

    private static string Now() => DateTime.UtcNow.ToString("o");

    private record Element(string Id, string Component, JToken Value);

    private class Run
    {
        public string Id { get; } = Guid.NewGuid().ToString();
        public string UserId { get; set; }
    }

    private class Validation : Run
    {
        public JToken Model { get; set; }
        public JObject Findings { get; set; }
        public bool Polled { get; set; }
        public string Status => Findings.Properties().Any(p => p.Value["errors"].HasValues) ? "FAILED"
            : Findings.Properties().Any(p => p.Value["warnings"].HasValues) ? "SUCCEEDED_WITH_WARNINGS" : "SUCCEEDED";
    }

    private class Analysis : Run
    {
        public Validation Validation { get; set; }
        public string Status { get; set; } = "PENDING";
        public int Succeeded { get; set; }
        public int Total { get; set; }
        public string StartTime { get; } = Now();
        public string ExpiresAt { get; } = DateTime.UtcNow.AddDays(1).ToString("o");
        public string Failure { get; set; }
        public string CompleteTime { get; set; }
    }
}
