// Stand-in for the CAD host's API: the command line of a document; prompts and the host's file dialogs take their answers from a queue.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { OK, None, Cancel, Error }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult)
        {
            Status = status;
            StringResult = stringResult;
        }

        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public class PromptIntegerResult : PromptResult
    {
        internal PromptIntegerResult(PromptStatus status, int value) : base(status, null) { Value = value; }

        public int Value { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId objectId) : base(status, null) { ObjectId = objectId; }

        public ObjectId ObjectId { get; }
    }

    public class SelectionSet
    {
        private readonly ObjectId[] ids;

        internal SelectionSet(ObjectId[] ids) { this.ids = ids; }

        public ObjectId[] GetObjectIds() => ids.ToArray();
    }

    public class PromptSelectionResult : PromptResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) : base(status, null) { Value = value; }

        public SelectionSet Value { get; }
    }

    public class PromptOptions
    {
        public PromptOptions(string message) { Message = message; }

        public string Message { get; }
    }

    public class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }
    }

    public class PromptIntegerOptions : PromptOptions
    {
        public PromptIntegerOptions(string message) : base(message) { }

        public bool AllowNone { get; set; }
        public int LowerLimit { get; set; } = int.MinValue;
        public int UpperLimit { get; set; } = int.MaxValue;
        public int DefaultValue { get; set; }
    }

    public class PromptEntityOptions : PromptOptions
    {
        internal readonly List<(Type type, bool exactMatch)> allowedClasses = new List<(Type, bool)>();

        public PromptEntityOptions(string message) : base(message) { }

        public string RejectMessage { get; private set; } = "";

        public void SetRejectMessage(string message) => RejectMessage = message;

        /// <summary>
        /// Allowed classes can be added here before any reject message is set, whereas AutoCAD
        /// throws unless SetRejectMessage was called first.
        /// </summary>
        public void AddAllowedClass(Type type, bool exactMatch) => allowedClasses.Add((type, exactMatch));
    }

    // Messages go to the console. An answer is the next line of Answers (AnswerProvider may take them from elsewhere);
    // none left cancels the prompt, an empty line answers with Enter. An entity is answered with its handle.
    public class Editor
    {
        private readonly Database database;
        private ObjectId[] impliedSelection = [];
        private ViewTableRecord currentView = new ViewTableRecord();

        internal Editor(Database database) { this.database = database; }

        public static Queue<string> Answers { get; } = new Queue<string>();
        public static Func<string, string> AnswerProvider { get; set; } = message => Answers.Count > 0 ? Answers.Dequeue() : null;

        internal static string NextAnswer(string message)
        {
            Console.Write(message);
            var answer = AnswerProvider(message);
            Console.WriteLine(answer ?? "*Cancel*");
            return answer;
        }

        public void WriteMessage(string message) => Console.Write(message);

        public PromptResult GetString(PromptStringOptions options) =>
            NextAnswer(options.Message) is string answer ? new PromptResult(PromptStatus.OK, answer) : new PromptResult(PromptStatus.Cancel, null);

        public PromptIntegerResult GetInteger(PromptIntegerOptions options)
        {
            while (true)
            {
                var answer = NextAnswer(options.Message);
                if (answer == null)
                    return new PromptIntegerResult(PromptStatus.Cancel, 0);
                if (answer == "" && options.AllowNone)
                    return new PromptIntegerResult(PromptStatus.None, options.DefaultValue);
                if (int.TryParse(answer, out var value) && value >= options.LowerLimit && value <= options.UpperLimit)
                    return new PromptIntegerResult(PromptStatus.OK, value);
                WriteMessage("\nRequires an integer between " + options.LowerLimit + " and " + options.UpperLimit + ".\n");
            }
        }

        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                var answer = NextAnswer(options.Message);
                if (answer == null)
                    return new PromptEntityResult(PromptStatus.Cancel, ObjectId.Null);
                if (answer == "")
                    return new PromptEntityResult(PromptStatus.None, ObjectId.Null);
                var entity = long.TryParse(answer, System.Globalization.NumberStyles.HexNumber, null, out var handle)
                    ? database.Find(new ObjectId(database, handle)) as Entity : null;
                if (entity == null || entity.IsErased)
                    WriteMessage("\nNo object found.\n");
                else if (options.allowedClasses.Count > 0 && !options.allowedClasses.Any(c => c.exactMatch ? entity.GetType() == c.type : c.type.IsInstanceOfType(entity)))
                    WriteMessage(options.RejectMessage);
                else
                    return new PromptEntityResult(PromptStatus.OK, entity.ObjectId);
            }
        }

        public PromptSelectionResult SelectImplied() => impliedSelection.Length > 0
            ? new PromptSelectionResult(PromptStatus.OK, new SelectionSet(impliedSelection))
            : new PromptSelectionResult(PromptStatus.Error, null);

        public void SetImpliedSelection(ObjectId[] selectedObjects) => impliedSelection = selectedObjects.ToArray();

        /// <summary>
        /// The view is only stored here, and GetCurrentView returns that same object, whereas in
        /// AutoCAD setting it changes what the document's active viewport shows.
        /// </summary>
        public void SetCurrentView(ViewTableRecord value) => currentView = value;

        public ViewTableRecord GetCurrentView() => currentView;
    }
}
