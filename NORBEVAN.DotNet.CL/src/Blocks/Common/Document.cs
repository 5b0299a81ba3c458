/*
 * Keeps blocks in a sparse array where each block's slot equals its Id, and acts as the single
 * event source for all of them. AttachBlock stores a block, stamps its Id and Document reference,
 * and subscribes to its progress and completion events, which are re-raised with the block bundled
 * into the payload. Execution is started only on input blocks. Loading from XML builds every block
 * first, then wires inputs by saved id, and only then attaches them under those ids. Saving walks
 * the attached blocks into an XmlDocument that the file and string writers then emit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using NORBEVAN.DotNet.CL.Collections;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Time;


namespace NORBEVAN.DotNet.CL.Blocks.Common {

    /// <summary>
    /// Holds a chain of blocks keyed by integer id, relays their background progress and completion
    /// events as its own, and reads and writes the chain as an "norbevanDocument" XML element.
    /// </summary>
    public class Document {

        #region Fields

        /// <summary>
        /// Slot index equals the block's Id. Slots emptied by DetachBlock hold null, so every
        /// reader here filters nulls out.
        /// </summary>
        private readonly DynamicRefArray<IBlock> _blocks;

        #endregion

        #region Public members

        public Document(string title = null) {
            Title = title;
            _blocks = new DynamicRefArray<IBlock>();
        }

        public IOhlcviReaderProvider OhlcviReaderProvider { get; set; }

        public string Title { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string SourceFile { get; set; }

        /// <summary>
        /// False for a document with no blocks.
        /// </summary>
        public bool IsBusy {
            get { return _blocks.Any(b => b != null && b.IsBusy); }
        }

        /// <summary>
        /// Only blocks that report IsBusy are asked to cancel; idle blocks are left alone.
        /// </summary>
        public void CancelAsync() {
            foreach(IBlock block in _blocks.Where(b => b != null && b.IsBusy)) {
                block.CancelAsync();
            }
        }

        public void Reset() {
            foreach(IBlock block in _blocks.Where(b => b != null)) {
                block.Reset();
            }
        }

        /// <summary>
        /// Builds a fresh array on each call, so callers may change it without touching the
        /// document. Empty slots are left out.
        /// </summary>
        public IBlock[] Blocks { get { return _blocks.ToArray().Where(b => b != null).ToArray(); } }
        
        public List<IBlock> FirstBlocks { get { return Blocks.Where(block => block.BlockTypeDesctiptor.IsInputBlock).ToList(); } }
        /// <summary>
        /// Every block that is not an input block, intermediate ones included.
        /// </summary>
        public List<IBlock> LastBlocks { get { return Blocks.Where(block => !block.BlockTypeDesctiptor.IsInputBlock).ToList(); } }

        /// <summary>
        /// One past LastDefinedElementIndex, so a new block goes after the highest occupied slot.
        /// </summary>
        int NextFreeId { get { return _blocks.LastDefinedElementIndex + 1; } }

        /// <summary>
        /// A negative id asks for the next free slot. A non-negative id is used as given and
        /// replaces whatever block was in that slot; that block's event subscriptions stay in
        /// place. Returns the id actually used.
        /// </summary>
        public int AttachBlock(IBlock block, int id = -1) {
            int nextFreeId = id >= 0 ? id : NextFreeId;
            
            _blocks[nextFreeId] = block;
            _blocks[nextFreeId].Id = nextFreeId;
            _blocks[nextFreeId].ProgressChanged += Block_ProgressChanged;
            _blocks[nextFreeId].RunWorkerCompleted += Block_RunWorkerCompleted;
            _blocks[nextFreeId].Document = this;

            return nextFreeId;
        }

        /// <summary>
        /// Throws a plain Exception when the slot at block.Id holds a different instance or none.
        /// On success only the slot is cleared; the event subscriptions and the block's Document
        /// reference stay.
        /// </summary>
        public void DetachBlock(IBlock block) {
            if (!ReferenceEquals(_blocks[block.Id], block))
                throw new Exception();

            _blocks[block.Id] = null;
        }

        /// <summary>
        /// Blank fields drop out. For example, Caption "Trend", no Description and SourceFile
        /// "a.xml" give the full type name followed by " [ Trend ]: a.xml".
        /// </summary>
        public override string ToString() {
            string caption = string.IsNullOrWhiteSpace(Caption) ? "Untitled" : Caption;
            string description = string.IsNullOrWhiteSpace(Description) ? string.Empty : " (" + Description + ")";
            string fileName = string.IsNullOrWhiteSpace(SourceFile) ? string.Empty : ": " + SourceFile;
            return base.ToString() + " [ " + caption + " ]" + description + fileName;
        }

        /// <summary>
        /// Only input blocks are started here.
        /// </summary>
        public void InitiateExecution() {
            FirstBlocks.ForEach(block => block.InitiateExecution());
        }

        /// <summary>
        /// Re-raises a block's progress with the sending block paired with its UserState in a
        /// Tuple. The percentage is not carried over and is always 0. A sender that is not an
        /// IBlock throws NullReferenceException.
        /// </summary>
        protected void Block_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            IBlock block = sender as IBlock;
            if (block == null)
                throw new NullReferenceException();
            Tuple<IBlock, object> userState = new Tuple<IBlock, object>(block, e.UserState);
            FireProgressChanged(this, new ProgressChangedEventArgs(0, userState));
        }

        /// <summary>
        /// Re-raises completion with the block paired with its Result, keeping the original Error
        /// and Cancelled values.
        /// </summary>
        protected void Block_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            IBlock block = sender as IBlock;
            if (block == null)
                throw new NullReferenceException();
            Tuple<IBlock, object> result = new Tuple<IBlock, object>(block, e.Result);
            FireRunWorkerCompleted(this, new RunWorkerCompletedEventArgs(result, e.Error, e.Cancelled));
        }

        public event RunWorkerCompletedEventHandler RunWorkerCompleted;
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Handlers always get this document as sender, whatever sender is passed in.
        /// </summary>
        protected virtual void FireRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (RunWorkerCompleted != null) {
                RunWorkerCompleted(this, e);
            }
        }

        protected virtual void FireProgressChanged(object sender, ProgressChangedEventArgs e) {
            if (ProgressChanged != null) {
                ProgressChanged(this, e);
            }
        }

        /// <summary>
        /// Null when no blocks are attached, or when no block reports any invalid parameter or
        /// input. Otherwise there is one entry per slot of the array, null for empty slots, each
        /// pairing a block with its parameter review and its input review.
        /// </summary>
        public Tuple<IBlock, string[], string[]>[] InvalidBlocksReview {
            get {
                if (_blocks == null || Blocks.Count(b => b != null) < 1)
                    return null;

                Tuple<IBlock, string[], string[]>[] result = new Tuple<IBlock, string[], string[]>[_blocks.Count()];
                for(int i = 0; i < _blocks.Count(); i++)
                    result[i] = _blocks[i] != null ? Tuple.Create(_blocks[i], _blocks[i].InvalidParametersReview, _blocks[i].InvalidInputsReview) : null;

                return !result.All(e => e == null || (e.Item2 == null && e.Item3 == null)) ? result : null;
            }
        }
        /// <summary>
        /// Taken from the block in slot 0 only; null when that slot is empty.
        /// </summary>
        public Indexer Ixr {
            get { return _blocks == null || _blocks[0] == null ? null : _blocks[0].Ixr; }
        }

        /// <summary>
        /// The file needs exactly one norbevanDocument element anywhere, otherwise XmlException is
        /// thrown. Caption and Description are replaced only when the root has attributes, with
        /// blank values becoming null, so a root without attributes keeps the previous values.
        /// Existing blocks are not cleared, so a saved id replaces whatever block holds that slot.
        /// </summary>
        public void DeserializeFromFile(string file) {

            XmlDocument doc = new XmlDocument();
            using(XmlReader sreader = XmlReader.Create(file))
                doc.Load(sreader);
            XmlNodeList rootNodes = doc.GetElementsByTagName("norbevanDocument");
            if (rootNodes.Count != 1)
                throw new XmlException("XML interpretation failed: less or more than 1 document root element not found.");
            XmlNode rootNode = rootNodes[0];
            if(rootNode.Attributes != null && rootNode.Attributes.Count > 0) {
                Caption = rootNode.Attributes["caption"] == null || string.IsNullOrWhiteSpace(rootNode.Attributes["caption"].Value) ? null : rootNode.Attributes["caption"].Value;
                Description = rootNode.Attributes["description"] == null || string.IsNullOrWhiteSpace(rootNode.Attributes["description"].Value) ? null : rootNode.Attributes["description"].Value;
            }
            SourceFile = file;

            // Only direct children named block are read; other children are ignored.
            var blocksNodesList = rootNode.ChildNodes.Cast<XmlNode>().Where(childNode => childNode.Name == "block").ToList();

            var defList = new Dictionary<int, IBlock>();
            
            // Every block element must carry type, id, x and y. A missing one throws
            // NullReferenceException, a non-integer throws FormatException, and a repeated id
            // makes Dictionary.Add throw ArgumentException.
            foreach(var node in blocksNodesList) {                
                string type = node.Attributes["type"].Value;
                int id = int.Parse(node.Attributes["id"].Value);
                int x = int.Parse(node.Attributes["x"].Value);
                int y = int.Parse(node.Attributes["y"].Value);
                var parameters = node.ChildNodes.Cast<XmlNode>().Where(childNode => childNode.Name == "parameter").ToList().ToParametersArray();
                IBlock block = BlockTypesDirectory.GetInstance().BlockFactory(type);
                block.Parameters = parameters;
                block.X = x;
                block.Y = y;
                defList.Add(id, block);
            }

            // Runs after all blocks exist, so an input may name a block that appears later in the
            // file.
            foreach(var node in blocksNodesList) {
                int id = int.Parse(node.Attributes["id"].Value);
                var inputsIds = node.ChildNodes.Cast<XmlNode>().Where(childNode => childNode.Name == "input").ToList().ToInputIdsArray();
                Tuple<IBlock, int>[] inputs = inputsIds.ToInputsArray(defList);
                IBlock block = defList[id];
                block.Inputs = inputs;
            }

            // Attaching comes last, so a failure in either pass leaves the attached blocks
            // untouched. Caption, Description and SourceFile may already be set by then.
            foreach(KeyValuePair<int, IBlock> pair in defList)
                AttachBlock(pair.Value, pair.Key);
        }

        public XmlDocument SerializeToXmlDocument() {

            XmlDocument result = new XmlDocument();
            XmlDeclaration xmldecl = result.CreateXmlDeclaration("1.0", null, null);
            result.AppendChild(xmldecl);
            XmlElement rootNode = result.CreateElement("norbevanDocument");
            // The root gets a description attribute only when Description is not blank.
            if(!string.IsNullOrWhiteSpace(Description)) {
                rootNode.SetAttribute("description", Description);
            }
            result.AppendChild(rootNode);
            // Each block element holds its type's UniformName, its id and its position. These are
            // followed by one parameter element per non-blank parameter and one input element per
            // connected input.
            foreach(var block in Blocks) {
                XmlElement blockNode = result.CreateElement("block");
                blockNode.SetAttribute("type", block.BlockTypeDesctiptor.UniformName);
                blockNode.SetAttribute("id", block.Id.ToString());
                rootNode.AppendChild(blockNode);
                blockNode.SetAttribute("x", block.X.ToString());
                blockNode.SetAttribute("y", block.Y.ToString());
                if(block.Parameters != null) {
                    for(int j = 0; j < block.Parameters.Length; j++) {
                        // Blank parameters are skipped, but i keeps each written one's position.
                        // With three parameters and the middle one blank, only i="0" and i="2" are
                        // written.
                        if(string.IsNullOrWhiteSpace(block.Parameters[j]))
                            continue;
                        XmlElement paramNode = result.CreateElement("parameter");
                        paramNode.SetAttribute("i", j.ToString());
                        paramNode.SetAttribute("value", block.Parameters[j]);
                        blockNode.AppendChild(paramNode);
                    }
                }
                if(block.Inputs != null) {
                    for(int j = 0; j < block.Inputs.Length; j++) {
                        if(block.Inputs[j] == null)
                            continue;
                        XmlElement inputNode = result.CreateElement("input");
                        inputNode.SetAttribute("i", j.ToString());
                        // The source is recorded by its block Id and output index.
                        inputNode.SetAttribute("block", block.Inputs[j].Item1.Id.ToString());
                        inputNode.SetAttribute("output", block.Inputs[j].Item2.ToString());
                        blockNode.AppendChild(inputNode);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Writes UTF-16 with four-space indentation, including the declaration node made by
        /// SerializeToXmlDocument.
        /// </summary>
        public void SerializeToFile(string file) {

            XmlDocument xmlDocumentToWrite = SerializeToXmlDocument();

            XmlTextWriter fileWriter = new XmlTextWriter(file, Encoding.Unicode);
            fileWriter.Formatting = Formatting.Indented;
            fileWriter.Indentation = 4;
            
            xmlDocumentToWrite.WriteTo(fileWriter);
            fileWriter.Flush();
            fileWriter.Close();

        }

        /// <summary>
        /// Same layout as SerializeToFile, but written to memory and read back with the same UTF-16
        /// encoding.
        /// </summary>
        public string SerializeToString() {

            XmlDocument xmlDocumentToWrite = SerializeToXmlDocument();

            MemoryStream stream = new MemoryStream();
            XmlTextWriter textWriter = new XmlTextWriter(stream, Encoding.Unicode);
            textWriter.Formatting = Formatting.Indented;
            textWriter.Indentation = 4;

            xmlDocumentToWrite.WriteTo(textWriter);
            textWriter.Flush();
            // Rewinds so the reader starts at the first written byte.
            stream.Position = 0;

            return new StreamReader(stream, Encoding.Unicode).ReadToEnd();
            
        }

        /// <summary>
        /// Uses XmlWriter.Create's default settings, so no indentation is set here, and reads the
        /// bytes back as UTF-16.
        /// </summary>
        public string SerializeToString1() {

            XmlDocument xmlDocumentToWrite = SerializeToXmlDocument();

            MemoryStream stream = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(stream);

            xmlDocumentToWrite.WriteTo(writer);
            writer.Flush();
            stream.Position = 0;

            return new StreamReader(stream, Encoding.Unicode).ReadToEnd();
            
        }

        #endregion

    }

}
