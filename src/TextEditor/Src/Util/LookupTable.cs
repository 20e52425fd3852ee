using System;

using LORREVEX.Framework.TextEditor.Src.Document;
using LORREVEX.Framework.TextEditor.Src.Document.LineManager;

namespace LORREVEX.Framework.TextEditor.Src.Util
{
	/// <summary>
	/// A trie over character codes modulo 256, so characters that differ by a multiple of 256 share
	/// a branch. The stored word is compared in full before any match is returned.
	/// </summary>
	public class LookupTable
	{
		class Node
		{
			public string     word;
			public object     color;
			
			Node[] _leaf;
			public Node[] leaf {
				get {
					// Child arrays are created on first access, including reads made during
					// lookup.
					return _leaf ?? (_leaf = new Node[256]);
				}
			}
			
			public Node(object color, string word)
			{
				this.word    = word;
				this.color   = color;
			}
		}
		
		Node       root          = new Node(null, null);
		
		bool       casesensitive;
		int        length;
		
		/// <returns>
		/// The number of words stored in this template
		/// </returns>
		public int Count {
			get {
				return length;
			}
		}
		
		public object this[IDocument document, LineSegment line, int offset, int length] {
			get {
				if (length == 0) {
					return null;
				}
				
				Node node = root;
				int currentOffset = line.Offset + offset;
				
				if (casesensitive) {
					for (int i = 0; i < length; i++) {
						int _charCode = (int) document.GetCharAt(currentOffset + i) % 256;
						node = node.leaf[_charCode];
						
						if (node == null)
							return null;
						
						// A word may be stored on a node shallower than its length, so every node
						// on the path is tested against the whole range.
						if (node.color != null && TextUtility.RegionMatches(document, currentOffset, length, node.word)) /* exact match? */
							return node.color;
					}
				} else {
					for (int i = 0; i < length; i++) {
						int _charCode = (int) char.ToUpper(document.GetCharAt(currentOffset + i)) % 256;
						node = node.leaf[_charCode];
						
						if (node == null)
							return null;
						if (node.color != null && TextUtility.RegionMatches(document, casesensitive, currentOffset, length, node.word)) {
							return node.color;
						}
					}
				}
				return null;
			}
		}
		
		public object this[string keyword] {
			set {
				Node node     = root;
				Node tmpChild = root;
				if (!casesensitive) {
					// Case-insensitive tables store keys in upper case, and lookup upper-cases the
					// text so it follows the same path.
					keyword = keyword.ToUpper();
				}
				// Only a word stored where none was counts; a displaced word leaves the count
				// until it is stored again.
				for (int i = 0; i < keyword.Length; i++) {
					int  _charCode = (int) keyword[i] % 256;
					tmpChild = tmpChild.leaf[_charCode];
					
					// add new Node, when not already in structure.
					if (tmpChild == null) {
						// The new node holds the whole keyword, so a word lives at the first node
						// its prefix does not share. Inserting "abc" into an empty table puts it
						// on 'a'. Adding "abd" then pushes "abc" down to 'c', and "abd" lands on
						// 'd'.
						node.leaf[_charCode] = new Node(value, keyword);
						length++;
						return;
					}
					
					// check if last search was wrong (search "////" in text "...//")
					if (tmpChild.word != null && tmpChild.word.Length != i) {
						// change previous word, move them to end (search "////" in text "..//..////")
						string tmpWord  = tmpChild.word;
						object tmpColor = tmpChild.color;
						tmpChild.color = tmpChild.word = null;
						length--;
						// Reinserting the displaced word moves it deeper along its own path.
						this[tmpWord] = tmpColor;
					}
					
					// change color, when word already added
					if (i == keyword.Length - 1) {
						if (tmpChild.word == null)
							length++;
						tmpChild.word  = keyword;
						tmpChild.color = value;
						return;
					}
					
					node = tmpChild;
				}
			    
			}
		}
		
		public LookupTable(bool casesensitive)
		{
			this.casesensitive = casesensitive;
		}
	}
}
