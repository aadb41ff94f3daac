/*
 * A Script holds metadata and an ordered list of ScriptAction entries, and Load reads one back
 * from UTF-8 XML. Script.Run executes the actions in list order. Each action looks up, by
 * reflection, a Notepad method whose name is its Function and whose parameters match its FuncType.
 * It then passes that delegate and its ActionOptions to Notepad.INSTANCE.RunFunction. OnError
 * decides whether a failing action ends the run and whether actions run silently. LastError,
 * Filename and Del are not stored in the XML, so Load sets Filename and each run rebuilds the
 * delegate.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace NotepadSharp
{
    [Serializable]
    public class Script : ICloneable 
    {
        public string Name;

        public string Author;

        public string Description;

        public DateTime Date;

        public string ScriptVersion;

        public string ApplicationVersion;

        public List<ScriptAction> Actions;

        public ActionPreference OnError;

        [NonSerialized]
        [XmlIgnore]
        public ErrorDetails LastError;

        [NonSerialized]
        [XmlIgnore]
        public string Filename;

        public Job GetPowershellJob()
        {
            return null;
        }

        /// <summary>
        /// Returns true when every action has been attempted, including when the list is empty. Any
        /// exception from an action is swallowed. With OnError set to Stop the run ends at once and
        /// returns false; otherwise the next action still runs.
        /// </summary>
        public bool Run()
        {
            
            foreach (ScriptAction sa in Actions)
            {
                try
                {
                    
                    sa.Run(this);
                }
                     catch 
                        {
                    
                    if (OnError == ActionPreference.Stop)
                        return false;
                        }
            }


            return true;
        }

        /// <summary>
        /// The list must exist before Test or other callers add actions to it.
        /// </summary>
        public Script()
        {
            Actions = new List<ScriptAction>();
        }

        /// <summary>
        /// Returns null after showing an error box if the file cannot be read or deserialized, so
        /// callers must check the result. A version mismatch only shows a warning, and the script
        /// is still returned.
        /// </summary>
        public static Script Load(string FileName)
        {
            Script result = null;

            try
            {
                // using closes the file even when Deserialize throws.
                using (TextReader READER = new StreamReader(FileName, Encoding.UTF8))
                {
                    XmlSerializer SERIALIZER = new XmlSerializer(typeof(Script));
                    result = (Script)SERIALIZER.Deserialize(READER);
                    READER.Close();
                }

                // Filename is XmlIgnore, so it is restored here from the path that was loaded.
                result.Filename = FileName;
                if (result.ApplicationVersion !=
                    System.Windows.Forms.Application.ProductVersion)
                    System.Windows.Forms.MessageBox.Show(
                        "Attention ! La macro a été chargée avec succès, cependant la macro a été créée avec une version différence de NotepadSharp."
                        , "Avertissement",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                
            }
            catch (Exception erreur)
            {
                System.Windows.Forms.MessageBox.Show("Une erreur est survenue pendant l'enregistrement de votre macro.\r\n" + erreur.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// The same dictionary feeds both actions, but each constructor builds its own
        /// ActionOptions from it. For example, "Size" = "5" becomes the int 5 and "Left" = "true"
        /// becomes the bool true.
        /// </summary>
        public static void Test()
        {
            Script test = new Script();
            Dictionary<string, string> p = new Dictionary<string, string>();
            p.Add("data", "coucou");
            p.Add("Left", "true");
            p.Add("Size", "5");
            test.Actions.Add(new ScriptAction(FunctionType.TextFunction,"SortLines",p ));
            test.Actions.Add(new ScriptAction(FunctionType.TextFunction, "RemoveLines", p));
        }


        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same Actions list and ScriptAction
        /// objects with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }


    [Serializable]
    /// <summary>
    /// Task to run by the script
    /// </summary>
    public class ScriptAction
    {

        /// <summary>
        /// Type of function
        /// </summary>
        public FunctionType FuncType;

        /// <summary>
        /// Function to execute
        /// </summary>
        public string Function;

        /// <summary>
        /// Parameters
        /// </summary>
        public ActionOptions Options;

        /// <summary>
        /// Not serialized, so it is null after deserialization until InitializeFunction runs.
        /// </summary>
        [NonSerialized]
        Delegate Del;

        /// <summary>
        /// TextFunction methods must take (string, ActionOptions), and NotepadFunction methods must
        /// take (ActionOptions). The delegate is created with no target object. Because
        /// throwOnBindFailure is false, a signature that does not fit the delegate type yields null
        /// instead of an exception.
        /// </summary>
        static Delegate  GetFunction(FunctionType type, string name)
        {
            System.Reflection.MethodInfo method = null;

            switch (type)
            {
                case FunctionType.TextFunction:
                     method = typeof(Notepad).GetMethod(name, 
                                new Type[] { typeof(string), typeof(ActionOptions) });
                     return Delegate.CreateDelegate(
                         typeof(Notepad.TextFunction), null, method, false);

                case FunctionType.NotepadFunction:

                    method = typeof(Notepad).GetMethod(name,
                               new Type[] {  typeof(ActionOptions) });

                    return Delegate.CreateDelegate(typeof(Notepad.NotepadFunction), null, method, false);

                default:
                    throw new Exception(type.ToString() + " FunctionType not supported");
         }
        }

        public Type GetDelegateType()
        {
            switch (FuncType)
            {
                case FunctionType.TextFunction:
                    return typeof(Notepad.TextFunction);

                case FunctionType.NotepadFunction:
                    return typeof(Notepad.NotepadFunction);

                default:
                    throw new Exception(FuncType.ToString() + " FunctionType not supported");
            }
        }

        /// <summary>
        /// Used by XmlSerializer; Del stays unset until Run resolves it.
        /// </summary>
        public ScriptAction()
        { 
        }

        public ScriptAction(FunctionType type, string functionName, ActionOptions param)
        {
            FuncType = type;
            Function = functionName;
            Options = param;

            InitializeFunction();
        }

        public ScriptAction(FunctionType type, string functionName, Dictionary<string,string> param)
        {
            FuncType = type;
            Function = functionName;
            Options = ActionOptions.CreateFromDictionnary(param);

            InitializeFunction();
        }

        void InitializeFunction()
        {
            // An empty or null name cannot be resolved by reflection. It is rejected here with the
            // parameter name "functionName".
            if (Function == null || Function == "")
                throw new ArgumentNullException("functionName");

            Del = GetFunction(FuncType, Function);
        }
        public void Run(Script runBy)
        {
            // Resolved on every run because deserialized actions never went through a resolving
            // constructor.
            InitializeFunction();
            if (Options == null)
                Options = new ActionOptions();

            // This change stays on the shared Options object, so the action also stays silent in
            // later runs.
            if (runBy.OnError != ActionPreference.Stop)
                Options.RunSilently = true;
            

            switch (FuncType)
            {
                case FunctionType.TextFunction:
                    Notepad.INSTANCE.RunFunction(Del as Notepad.TextFunction, Options);
                    break;

                case FunctionType.NotepadFunction:
                    Notepad.INSTANCE.RunFunction(Del as Notepad.NotepadFunction, Options);
                    break;
            }

        }

        public override string ToString()
        {
 	         // For example, Function "SortLines" with TextFunction gives "SortLines
 	         // (TextFunction)".
 	         return Function + " (" + this.FuncType + ")";
        }
    }

    [SerializableAttribute]
    public enum FunctionType
    {
        TextFunction,
        NotepadFunction
    }
}
