/*
 * Keeps a whole MugShots project (its title, its report options, and its people and unmatched
 * pictures sorted into named groups or a "NoGroup" bucket) in one LINQ to XML tree, and loads it
 * from and saves it to a file. Query methods turn Person and Picture elements into PersonRecord
 * and UnmatchedPictureRecord objects and subscribe to their events. When a record is edited,
 * regrouped or deleted, the matching handler finds its element by ID in the record's group and
 * updates, moves or removes it. Person and picture IDs come from one shared counter, mirrored to
 * the People element's NextID attribute. Any change to the tree raises DataChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Data;

namespace MugShots
{
	/// <summary>
	/// Holds no project data outside the XML tree, apart from the path and the ID counter. Records
	/// handed out are views that write back through event handlers.
	/// </summary>
	public class MugFile
	{
		/// <summary>
		/// Raised with null event args after every change anywhere in the tree, including changes
		/// made only by lookups that create a missing group or NoGroup element.
		/// </summary>
		public event EventHandler DataChanged;

		/// <summary>
		/// Root "MugShotsProject" element; People holds Group elements and the NoGroup element,
		/// each holding Person and Picture children.
		/// </summary>
		private XElement _xml;
		private string _filePath;
		/// <summary>
		/// Next unused ID for both people and pictures, so a person and a picture never share an
		/// ID. Methods that consume IDs copy it back into People/NextID so a saved file keeps it.
		/// </summary>
		private int _nextItemId = 1;

		/// <summary>
		/// New project with an empty People element and NextID 1; FilePath stays null until Save is
		/// called.
		/// </summary>
		public MugFile()
		{
			_xml = new XElement(
				"MugShotsProject",
				new XAttribute("Version", "1.0"),
				new XAttribute("Title", "New Project"),
				new XElement(
					"People",
					new XAttribute("NextID", 1)
					)
				);
			// Changed bubbles up from every descendant, so this one handler covers edits to any
			// person, picture, group or attribute.
			_xml.Changed += Xml_Changed;
		}

		/// <summary>
		/// Loads and validates a saved project; XElement.Load throws on a missing file or malformed
		/// XML before any check runs.
		/// </summary>
		public MugFile(string filePath)
		{
			_filePath = filePath;
			_xml = XElement.Load(_filePath);
			// The root must be named MugShotsProject and carry Version exactly "1.0"; anything
			// else is rejected with ArgumentException.
			if ((_xml.Name != "MugShotsProject")
				|| (_xml.Attribute("Version") == null)
				|| ((string)_xml.Attribute("Version") != "1.0"))
			{
				throw new ArgumentException("The file is not a valid MugShots project file, or is not a supported version.");
			}
			// The explicit int cast throws if NextID is missing, and the chained calls throw if
			// People is missing, so a file without them cannot be opened.
			_nextItemId = (int)_xml.Element("People").Attribute("NextID");
			_xml.Changed += Xml_Changed;
		}

		public string FilePath { get { return _filePath; } }

		public string Title 
		{
			get { return (string)_xml.Attribute("Title"); }
			set { _xml.SetAttributeValue("Title", value); }
		}

		/// <summary>
		/// Reads and writes report settings stored as Reports/Report/Parameter elements, each
		/// Parameter holding a Name and a Value.
		/// </summary>
		public ReportOptions ReportOptions
		{
			get
			{
				ReportOptions reportOptions = new ReportOptions();
				// When Reports exists it must be complete: every lookup below uses Single, which
				// throws if a Report or Parameter is missing or appears twice.
				if (_xml.Element("Reports") != null)
				{
					var reports = from elem in _xml.Element("Reports").Elements("Report")
								  select elem;
					// Reports are matched by their Name attribute with an ordinal, case-sensitive
					// comparison, so "picturedirectory" would not be found.
					var pictureDirectoryReport = reports.Single(elem => ((string)elem.Attribute("Name")).Equals("PictureDirectory", StringComparison.Ordinal));
					var pictureDirectoryParms = from elem in pictureDirectoryReport.Elements("Parameter")
												select elem;
					// Each Value is parsed as an enum member name, which is the form the setter
					// writes; an unknown name makes Enum.Parse throw.
					reportOptions.PictureDirectoryField1 = (PictureDirectoryField)Enum.Parse(typeof(PictureDirectoryField), pictureDirectoryParms.Single(elem => ((string)elem.Attribute("Name")).Equals("Field1", StringComparison.Ordinal)).Attribute("Value").Value);
					reportOptions.PictureDirectoryField2 = (PictureDirectoryField)Enum.Parse(typeof(PictureDirectoryField), pictureDirectoryParms.Single(elem => ((string)elem.Attribute("Name")).Equals("Field2", StringComparison.Ordinal)).Attribute("Value").Value);
					reportOptions.PictureDirectoryField3 = (PictureDirectoryField)Enum.Parse(typeof(PictureDirectoryField), pictureDirectoryParms.Single(elem => ((string)elem.Attribute("Name")).Equals("Field3", StringComparison.Ordinal)).Attribute("Value").Value);
					reportOptions.PictureDirectoryField4 = (PictureDirectoryField)Enum.Parse(typeof(PictureDirectoryField), pictureDirectoryParms.Single(elem => ((string)elem.Attribute("Name")).Equals("Field4", StringComparison.Ordinal)).Attribute("Value").Value);
					reportOptions.PictureDirectoryField5 = (PictureDirectoryField)Enum.Parse(typeof(PictureDirectoryField), pictureDirectoryParms.Single(elem => ((string)elem.Attribute("Name")).Equals("Field5", StringComparison.Ordinal)).Attribute("Value").Value);
					var listDirectoryReport = reports.Single(elem => ((string)elem.Attribute("Name")).Equals("ListDirectory", StringComparison.Ordinal));
					var listDirectoryParms = from elem in listDirectoryReport.Elements("Parameter")
											 select elem;
					reportOptions.ListDirectoryPhone = (ListDirectoryPhoneType)Enum.Parse(typeof(ListDirectoryPhoneType), listDirectoryParms.Single(elem => ((string)elem.Attribute("Name")).Equals("Phone", StringComparison.Ordinal)).Attribute("Value").Value);
					reportOptions.ListDirectoryAddress = (ListDirectoryAddressType)Enum.Parse(typeof(ListDirectoryAddressType), listDirectoryParms.Single(elem => ((string)elem.Attribute("Name")).Equals("Address", StringComparison.Ordinal)).Attribute("Value").Value);
				}
				else // Default value if Reports element doesn't exist
				{
					// These defaults apply to a new project, or to any file saved before report
					// options were set.
					reportOptions.PictureDirectoryField1 = PictureDirectoryField.PersonalPhone1;
					reportOptions.PictureDirectoryField2 = PictureDirectoryField.PersonalEmail;
					reportOptions.PictureDirectoryField3 = PictureDirectoryField.HomeAddress;
					reportOptions.PictureDirectoryField4 = PictureDirectoryField.Blank;
					reportOptions.PictureDirectoryField5 = PictureDirectoryField.Birthday;
					reportOptions.ListDirectoryAddress = ListDirectoryAddressType.HomeAddress;
					reportOptions.ListDirectoryPhone = ListDirectoryPhoneType.PersonalPhone1;
				}
				return reportOptions;
			}
			set
			{
				// The setter always rebuilds the whole Reports element instead of patching single
				// parameters, so the getter's Single lookups always find exactly one of each.
				XElement reports = _xml.Element("Reports");
				if (reports != null) reports.Remove();
				reports = new XElement("Reports",
							new XElement("Report", new XAttribute("Name", "PictureDirectory"),
								new XElement("Parameter", new XAttribute("Name", "Field1"), new XAttribute("Value", value.PictureDirectoryField1)),
								new XElement("Parameter", new XAttribute("Name", "Field2"), new XAttribute("Value", value.PictureDirectoryField2)),
								new XElement("Parameter", new XAttribute("Name", "Field3"), new XAttribute("Value", value.PictureDirectoryField3)),
								new XElement("Parameter", new XAttribute("Name", "Field4"), new XAttribute("Value", value.PictureDirectoryField4)),
								new XElement("Parameter", new XAttribute("Name", "Field5"), new XAttribute("Value", value.PictureDirectoryField5))
							),
							new XElement("Report", new XAttribute("Name", "ListDirectory"),
								new XElement("Parameter", new XAttribute("Name", "Address"), new XAttribute("Value", value.ListDirectoryAddress)),
								new XElement("Parameter", new XAttribute("Name", "Phone"), new XAttribute("Value", value.ListDirectoryPhone))
							)
						);
				// AddFirst puts Reports ahead of People. Because the getter looks it up by name,
				// its position only affects how the saved file reads.
				_xml.AddFirst(reports);
			}
		}

		/// <summary>
		/// Lists group names only, excluding NoGroup. Groups are ordered by GroupSortOrder and then
		/// by name, so groups sharing order 0 come out alphabetically.
		/// </summary>
		public IEnumerable<string> Groups
		{
			get
			{
				// The explicit int cast throws on a missing attribute, so every Group must carry
				// GroupSortOrder; GetOrCreateGroupElement always writes it.
				var element = from groupElem in _xml.Element("People").Elements("Group")
							  orderby (int)groupElem.Attribute("GroupSortOrder") ascending,
									  (string)groupElem.Attribute("GroupName") ascending
							  select (string)groupElem.Attribute("GroupName");

				return element;
			}
		}

		/// <summary>
		/// Renames a group and/or sets its sort order. Returns false, changing nothing, if newName
		/// is already taken by another group or if oldName does not match exactly one group.
		/// </summary>
		public bool UpdateGroup(string oldName, string newName, int? sortOrder)
		{
			// Names are compared ordinally. Renaming "Staff" to "staff" is therefore a real rename
			// and goes through the conflict check, while passing the same name skips it and only
			// updates the sort order.
			if (!oldName.Equals(newName))
			{
				var conflictGroup = from groupElem in _xml.Element("People").Elements("Group")
									where ((string)groupElem.Attribute("GroupName")) == newName
									select groupElem;
				if (conflictGroup.Count() > 0) return false;
			}

			var element = from groupElem in _xml.Element("People").Elements("Group")
						  where ((string)groupElem.Attribute("GroupName")) == oldName
						  select groupElem;
			if (element.Count() != 1) return false;
			XElement groupElement = element.First();

			if (!oldName.Equals(newName)) groupElement.SetAttributeValue("GroupName", newName);
			// A null sortOrder leaves the existing GroupSortOrder untouched. People and pictures
			// follow the rename on their own, since records take their group from the parent
			// element.
			if (sortOrder != null) groupElement.SetAttributeValue("GroupSortOrder", sortOrder.Value);
			return true;
		}

		/// <summary>
		/// Returns people in NoGroup, optionally only those lacking a given field, sorted by the
		/// chosen name order.
		/// </summary>
		public IEnumerable<PersonRecord> GetPeopleInNoGroup(PersonField? missingFieldFilter, PersonSortOrder sortOrder)
		{
			// LastName order sorts by LastName and then FirstName; any other value sorts by
			// FirstName and then LastName.
			string firstSortAttribute = ((sortOrder == PersonSortOrder.LastName) ? "LastName" : "FirstName");
			string secondSortAttribute = ((sortOrder == PersonSortOrder.LastName) ? "FirstName" : "LastName");

			// The NoGroup element is fetched (and created if missing) when this method runs. The
			// filtering, sorting and record creation run on each enumeration, and every
			// enumeration yields new records with fresh handlers attached.
			var result = from personElem in GetOrCreateNoGroupElement().Elements("Person")
						   where (missingFieldFilter == null) || (IsPersonMissingField(personElem, missingFieldFilter.Value))
						   orderby (string)personElem.Attribute(firstSortAttribute),
								   (string)personElem.Attribute(secondSortAttribute)
						   select CreatePersonRecord(personElem);
			return result;
		}

		/// <summary>
		/// Same as GetPeopleInNoGroup, for one named group. An unknown name creates an empty group
		/// with sort order 0, and a null or empty name reads NoGroup.
		/// </summary>
		public IEnumerable<PersonRecord> GetPeopleInGroup(string groupName, PersonField? missingFieldFilter, PersonSortOrder sortOrder)
		{
			string firstSortAttribute = ((sortOrder == PersonSortOrder.LastName) ? "LastName" : "FirstName");
			string secondSortAttribute = ((sortOrder == PersonSortOrder.LastName) ? "FirstName" : "LastName");

			var result = from personElem in GetOrCreateGroupElement(groupName).Elements("Person")
						 where (missingFieldFilter == null) || (IsPersonMissingField(personElem, missingFieldFilter.Value))
						 orderby (string)personElem.Attribute(firstSortAttribute),
								 (string)personElem.Attribute(secondSortAttribute)
						 select CreatePersonRecord(personElem);
			return result;
		}

		/// <summary>
		/// People from every Group element, excluding NoGroup, sorted as one list rather than group
		/// by group.
		/// </summary>
		public IEnumerable<PersonRecord> GetPeopleInAllGroups(PersonField? missingFieldFilter, PersonSortOrder sortOrder)
		{
			string firstSortAttribute = ((sortOrder == PersonSortOrder.LastName) ? "LastName" : "FirstName");
			string secondSortAttribute = ((sortOrder == PersonSortOrder.LastName) ? "FirstName" : "LastName");

			var result = from personElem in _xml.Element("People").Elements("Group").Elements("Person")
						 where (missingFieldFilter == null) || (IsPersonMissingField(personElem, missingFieldFilter.Value))
						 orderby (string)personElem.Attribute(firstSortAttribute),
								 (string)personElem.Attribute(secondSortAttribute)
						 select CreatePersonRecord(personElem);
			return result;
		}

		/// <summary>
		/// Joins the grouped and ungrouped people and sorts them again. Each half is sorted
		/// separately, so the join alone would list every grouped person before any ungrouped one.
		/// </summary>
		public IEnumerable<PersonRecord> GetAllPeople(PersonField? missingFieldFilter, PersonSortOrder sortOrder)
		{
			PersonField firstSortField = ((sortOrder == PersonSortOrder.LastName) ? PersonField.LastName : PersonField.FirstName);
			PersonField secondSortField = ((sortOrder == PersonSortOrder.LastName) ? PersonField.FirstName : PersonField.LastName);

			var result = from personRecord in GetPeopleInAllGroups(missingFieldFilter, sortOrder).Concat(GetPeopleInNoGroup(missingFieldFilter, sortOrder))
						 orderby personRecord[firstSortField],
								 personRecord[secondSortField]
						 select personRecord;
			return result;
		}

		/// <summary>
		/// True when the person's attribute named after the field is absent or empty. The attribute
		/// name is the enum member's name, matching what UpdatePersonElement writes.
		/// </summary>
		private bool IsPersonMissingField(XElement personElem, PersonField missingField)
		{
			return (String.IsNullOrEmpty((string)personElem.Attribute(Enum.GetName(typeof(PersonField), missingField))));
		}

		/// <summary>
		/// Pictures that have not been merged into a person, sorted by Name; the same deferred,
		/// record-per-enumeration rules apply as for people.
		/// </summary>
		public IEnumerable<UnmatchedPictureRecord> GetUnmatchedPicsInNoGroup()
		{
			var result = from pictureElem in GetOrCreateNoGroupElement().Elements("Picture")
						 orderby (string)pictureElem.Attribute("Name")
						 select CreatePictureRecord(pictureElem);
			return result;
		}

		/// <summary>
		/// Unknown group names are created on lookup, as in GetPeopleInGroup.
		/// </summary>
		public IEnumerable<UnmatchedPictureRecord> GetUnmatchedPicsInGroup(string groupName)
		{
			var result = from pictureElem in GetOrCreateGroupElement(groupName).Elements("Picture")
						 orderby (string)pictureElem.Attribute("Name")
						 select CreatePictureRecord(pictureElem);
			return result;
		}

		public IEnumerable<UnmatchedPictureRecord> GetUnmatchedPicsInAllGroups()
		{
			var result = from pictureElem in _xml.Element("People").Elements("Group").Elements("Picture")
						 orderby (string)pictureElem.Attribute("Name")
						 select CreatePictureRecord(pictureElem);
			return result;
		}

		/// <summary>
		/// Re-sorts by Name after joining the grouped and ungrouped pictures, for the same reason
		/// as GetAllPeople.
		/// </summary>
		public IEnumerable<UnmatchedPictureRecord> GetAllUnmatchedPics()
		{
			var result = from pictureRecord in GetUnmatchedPicsInAllGroups().Concat(GetUnmatchedPicsInNoGroup())
						   orderby pictureRecord.Name
						   select pictureRecord;

			return result;
		}

		/// <summary>
		/// Writes an edited record back. The element is found by ID inside the record's current
		/// group, and First throws if it is not there.
		/// </summary>
		private void personRecord_DataChanged(object sender, EventArgs e)
		{
			PersonRecord personRecord = (PersonRecord)sender;
			var element = from elem in GetOrCreateGroupElement(personRecord[PersonField.Group]).Elements("Person")
						  where (int)elem.Attribute("ID") == personRecord.ID
						  select elem;
			UpdatePersonElement(element.First(), personRecord);
		}

		/// <summary>
		/// Moves the element between groups. The lookup uses PreviousGroup, because the record
		/// already reports the new one.
		/// </summary>
		private void personRecord_GroupChanged(object sender, GroupChangedEventArgs e)
		{
			PersonRecord personRecord = (PersonRecord)sender;

			var element = from elem in GetOrCreateGroupElement(e.PreviousGroup).Elements("Person")
						  where (int)elem.Attribute("ID") == personRecord.ID
						  select elem;
			// Remove detaches the same element so it can be re-added below with its attributes and
			// ID unchanged.
			XElement personElem = element.First();
			personElem.Remove();

			// A target group that does not exist yet is created with sort order 0.
			GetOrCreateGroupElement(e.NewGroup).Add(personElem);
		}

		/// <summary>
		/// Handlers are detached before the element is removed, so the record raises nothing
		/// further against this file.
		/// </summary>
		private void personRecord_PersonDeleted(object sender, EventArgs e)
		{
			PersonRecord personRecord = (PersonRecord)sender;
			ReleaseEventListeners(new PersonRecord[] { personRecord });

			var element = from elem in GetOrCreateGroupElement(personRecord[PersonField.Group]).Elements("Person")
						  where (int)elem.Attribute("ID") == personRecord.ID
						  select elem;
			element.First().Remove();
		}

		/// <summary>
		/// Same ID lookup as for people, in the picture's own group, with NoGroup used when Group
		/// is null or empty.
		/// </summary>
		private void pictureRecord_DataChanged(object sender, EventArgs e)
		{
			UnmatchedPictureRecord pictureRecord = (UnmatchedPictureRecord)sender;
			var element = from elem in GetOrCreateGroupElement(pictureRecord.Group).Elements("Picture")
						  where (int)elem.Attribute("ID") == pictureRecord.ID
						  select elem;
			UpdatePictureElement(element.First(), pictureRecord);
		}

		private void pictureRecord_GroupChanged(object sender, GroupChangedEventArgs e)
		{
			UnmatchedPictureRecord pictureRecord = (UnmatchedPictureRecord)sender;

			var element = from elem in GetOrCreateGroupElement(e.PreviousGroup).Elements("Picture")
						  where (int)elem.Attribute("ID") == pictureRecord.ID
						  select elem;
			XElement pictureElemSource = element.First();
			pictureElemSource.Remove();

			GetOrCreateGroupElement(e.NewGroup).Add(pictureElemSource);
		}

		/// <summary>
		/// Detaches handlers and then removes the picture element from its group.
		/// </summary>
		private void pictureRecord_PictureDeleted(object sender, EventArgs e)
		{
			UnmatchedPictureRecord pictureRecord = (UnmatchedPictureRecord)sender;
			ReleaseEventListeners(new UnmatchedPictureRecord[] { pictureRecord });

			var element = from elem in GetOrCreateGroupElement(pictureRecord.Group).Elements("Picture")
						  where (int)elem.Attribute("ID") == pictureRecord.ID
						  select elem;
			element.First().Remove();
		}

		/// <summary>
		/// Callers should pass records they no longer display. Without this call, later edits to
		/// those records still write into the tree, and the records stay referenced through the
		/// handlers.
		/// </summary>
		public void ReleaseEventListeners(IEnumerable<PersonRecord> people)
		{
			foreach (PersonRecord personRecord in people)
			{
				personRecord.DataChanged -= personRecord_DataChanged;
				personRecord.GroupChanged -= personRecord_GroupChanged;
				personRecord.PersonDeleted -= personRecord_PersonDeleted;
			}
		}

		public void ReleaseEventListeners(IEnumerable<UnmatchedPictureRecord> pictures)
		{
			foreach (UnmatchedPictureRecord pictureRecord in pictures)
			{
				pictureRecord.DataChanged -= pictureRecord_DataChanged;
				pictureRecord.GroupChanged -= pictureRecord_GroupChanged;
				pictureRecord.PictureDeleted -= pictureRecord_PictureDeleted;
			}
		}

		/// <summary>
		/// Also replaces FilePath, so a "save as" makes later FilePath reads return the new
		/// location.
		/// </summary>
		public void Save(string filePath)
		{
			_filePath = filePath;
			_xml.Save(_filePath);
		}

		/// <summary>
		/// A column is either an unquoted run with no comma or quote, or a quoted run with no quote
		/// inside. For example, a,"b,c", yields "a", "b,c" and "". A line with a doubled quote or
		/// stray quote does not match at all.
		/// </summary>
		private static readonly Regex _csvLinePattern = new Regex("^((?<column>[^,\"]*)|\"(?<column>[^\"]*)\")(,((?<column>[^,\"]*)|\"(?<column>[^\"]*)\"))*$");

		/// <summary>
		/// Splits one CSV line into column values, returning an empty array when the line does not
		/// fit the pattern. An empty line matches the first alternative and yields one empty value.
		/// </summary>
		public static string[] GetCsvColumnValues(string csvLine)
		{
			Match match = _csvLinePattern.Match(csvLine);
			if (!match.Success) return new string[0];
			if (!match.Groups["column"].Success) return new string[0];

			var columnValues = from Capture capture in match.Groups["column"].Captures
							   select capture.Value;

			return columnValues.ToArray();
		}

		/// <summary>
		/// Joins names with a single space only when first is non-empty. ("Ann", "Lee") gives "Ann
		/// Lee", while ("", "Lee") gives "Lee".
		/// </summary>
		public static string CombineName(string first, string last)
		{
			StringBuilder nameBuilder = new StringBuilder(first);
			if (nameBuilder.Length > 0) nameBuilder.Append(" ");
			nameBuilder.Append(last);
			return nameBuilder.ToString();
		}

		/// <summary>
		/// Splits at the last space, so "Mary Ann Smith" gives ["Mary Ann", "Smith"]. A name with
		/// no inner space, such as "Smith" or "Smith ", comes back as one trimmed part.
		/// </summary>
		public static string[] SplitName(string combinedName)
		{
			List<string> nameParts = new List<string>();

			int spacePosition = combinedName.LastIndexOf(' ');
			// A space at index 0 or at the end would leave an empty part, so those cases are
			// treated as a single name.
			if ((spacePosition <= 0) || (spacePosition == combinedName.Length - 1))
			{
				nameParts.Add(combinedName.Trim());
			}
			else
			{
				nameParts.Add(combinedName.Substring(0, spacePosition).Trim());
				nameParts.Add(combinedName.Substring(spacePosition + 1));
			}
			return nameParts.ToArray();
		}

		/// <summary>
		/// The last name is everything before the first comma, and the first name is everything
		/// after that comma and any whitespace. "Smith, John, Jr" gives "Smith" and "John, Jr", and
		/// "Smith" alone gives an empty first name.
		/// </summary>
		private static readonly Regex _lastCommaFirstCombinedNamePattern = new Regex(@"^(?<lastName>[^,]*)(,\s*(?<firstName>.*))?$");

		/// <summary>
		/// Turns each CSV row into a new person, filling only the mapped columns, and files the
		/// person under the group named by its Group field.
		/// </summary>
		public void ImportCsvData(string fileName, CsvColumnMapping columnMapping)
		{
			using (StreamReader sr = new StreamReader(fileName))
			{
				bool isHeaderRow = true;
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					// Only the first line is ever treated as a header, and it is skipped only when
					// the mapping says one exists.
					if (isHeaderRow)
					{
						isHeaderRow = false;
						if (columnMapping.ContainsHeaderRow) continue;
					}
					string[] columnValues = MugFile.GetCsvColumnValues(line);
					if (columnValues.Length > 0)
					{

						// Every parsed row consumes one ID, even if no column in it is mapped.
						PersonRecord person = new PersonRecord() { ID = _nextItemId++ };
						for (int i = 0; i < columnValues.Length; i++)
						{
							if (columnMapping.ColumnIsMapped(i))
							{
								PersonField personField = columnMapping[i];
								// A combined name fills FirstName and LastName and is never stored
								// itself. A CombinedName format other than the two handled leaves
								// both names unset.
								if (personField == PersonField.CombinedName)
								{
									string combinedName = columnValues[i];
									if (columnMapping.CombinedNameFormat == CombinedNameFormat.LastCommaFirst)
									{
										Match match = _lastCommaFirstCombinedNamePattern.Match(combinedName);
										if (match.Success)
										{
											person[PersonField.LastName] = match.Groups["lastName"].Value;
											person[PersonField.FirstName] = match.Groups["firstName"].Value;
										}
									}
									else if (columnMapping.CombinedNameFormat == CombinedNameFormat.FirstSpaceLast)
									{
										string[] splitName = MugFile.SplitName(combinedName);
										if (splitName.Length >= 1) person[PersonField.FirstName] = splitName[0];
										if (splitName.Length >= 2) person[PersonField.LastName] = splitName[1];
									}
								}
								else if (personField == PersonField.Picture) // filename or base64
								{
									string picture = columnValues[i];
									if (columnMapping.PictureDataType == PictureDataType.FilePath)
									{
										// When the file does not exist, the picture field is
										// simply left unset and the row is still imported.
										string pictureFileContents = GetPictureFileContents(picture);
										if (!string.IsNullOrEmpty(pictureFileContents)) person[personField] = pictureFileContents;
									}
									else if (columnMapping.PictureDataType == PictureDataType.PictureContentsInBase64)
									{
										person[personField] = picture;
									}
								}
								else
								{
									person[personField] = columnValues[i];
								}
							}
						}
						// AddPerson keeps the ID already set, and creates the group if it is new.
						AddPerson(person);
					}
				}
				sr.Close();
			}
			// NextID is written once, after all rows. If reading fails midway, the counter has
			// advanced but the attribute still holds the old value.
			_xml.Element("People").SetAttributeValue("NextID", _nextItemId);
		}

		/// <summary>
		/// Returns the file's bytes as Base64, or null when no file exists at the path.
		/// </summary>
		public static string GetPictureFileContents(string pictureFilePath)
		{
			if (File.Exists(pictureFilePath)) // filename
			{
				byte[] pictureBytes = File.ReadAllBytes(pictureFilePath);
				return Convert.ToBase64String(pictureBytes);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Finds a group by exact name, or appends a new one with GroupSortOrder 0, so this "get"
		/// can change the tree and raise DataChanged.
		/// </summary>
		private XElement GetOrCreateGroupElement(string groupName)
		{
			// A null or empty name is how "no group" is represented throughout, so it maps to the
			// NoGroup element.
			if (string.IsNullOrEmpty(groupName)) return GetOrCreateNoGroupElement();
			XElement groupElement = null;
			var element = from elem in _xml.Element("People").Elements("Group")
						  where (string)elem.Attribute("GroupName") == groupName
						  select elem;
			if (element.Count() == 0)
			{
				groupElement = new XElement("Group", new XAttribute("GroupName", groupName), new XAttribute("GroupSortOrder", 0));
				_xml.Element("People").Add(groupElement);
			}
			else
			{
				groupElement = element.First();
			}
			return groupElement;
		}

		/// <summary>
		/// The People element's NoGroup child holds people and pictures that belong to no named
		/// group.
		/// </summary>
		private XElement GetOrCreateNoGroupElement()
		{
			return _xml.Element("People").GetOrCreateElement("NoGroup");
		}

		/// <summary>
		/// Does not assign an ID; the caller must set person.ID, for example from
		/// GetAndIncrementNextItemID.
		/// </summary>
		public void AddPerson(PersonRecord person)
		{
			XElement groupElement = GetOrCreateGroupElement(person[PersonField.Group]);
			groupElement.Add(CreatePersonElement(person));
		}

		/// <summary>
		/// Returns null for anything that is not a Person element. Otherwise it builds a record
		/// from the attributes and subscribes this file to its events.
		/// </summary>
		private PersonRecord CreatePersonRecord(XElement personElement)
		{
			if (personElement.Name.LocalName == "Person")
			{
				PersonRecord personRecord = new PersonRecord()
				{
					ID = (int)(personElement.Attribute("ID"))
				};

				// People under NoGroup get no Group value, which the handlers map back to NoGroup.
				if (personElement.Parent.Name.LocalName == "Group")
				{
					personRecord[PersonField.Group] = (string)personElement.Parent.Attribute("GroupName");
				}

				foreach (XAttribute attr in personElement.Attributes())
				{
					// The Group attribute is skipped: the group is the one the element stands in,
					// which renames and moves change without rewriting the attribute.
					if (!string.IsNullOrEmpty(attr.Value) && (! attr.Name.LocalName.Equals("ID", StringComparison.Ordinal)) && (! attr.Name.LocalName.Equals("Group", StringComparison.Ordinal)))
					{
						// Every other attribute must be a PersonField name, or Enum.Parse throws.
						// UpdatePersonElement writes only such names.
						personRecord[(PersonField)Enum.Parse(typeof(PersonField), attr.Name.LocalName)] = attr.Value;
					}
				}

				// These subscriptions link the record to the tree; ReleaseEventListeners undoes
				// them.
				personRecord.DataChanged += personRecord_DataChanged;
				personRecord.GroupChanged += personRecord_GroupChanged;
				personRecord.PersonDeleted += personRecord_PersonDeleted;
				return personRecord;
			}
			return null;
		}

		/// <summary>
		/// Returns null for non-Picture elements. Contents is the Base64 picture data as stored.
		/// </summary>
		private UnmatchedPictureRecord CreatePictureRecord(XElement pictureElem)
		{
			if (pictureElem.Name.LocalName == "Picture")
			{
				UnmatchedPictureRecord pictureRecord = new UnmatchedPictureRecord()
				{
					ID = (int)(pictureElem.Attribute("ID")),
					Name = (string)(pictureElem.Attribute("Name")),
					PictureContents = (string)(pictureElem.Attribute("Contents"))
				};
				if (pictureElem.Parent.Name.LocalName == "Group")
				{
					pictureRecord.Group = (string)pictureElem.Parent.Attribute("GroupName");
				}
				pictureRecord.DataChanged += pictureRecord_DataChanged;
				pictureRecord.GroupChanged += pictureRecord_GroupChanged;
				pictureRecord.PictureDeleted += pictureRecord_PictureDeleted;
				return pictureRecord;
			}
			return null;
		}

		/// <summary>
		/// The ID attribute is written first; UpdatePersonElement then writes every storable field.
		/// </summary>
		private static XElement CreatePersonElement(PersonRecord person)
		{
			XElement personElement = new XElement("Person", new XAttribute("ID", person.ID));
			UpdatePersonElement(personElement, person);
			return personElement;
		}

		/// <summary>
		/// Writes one attribute per field, named after the field. None and CombinedName are skipped
		/// because neither is stored.
		/// </summary>
		private static void UpdatePersonElement(XElement personElement, PersonRecord record)
		{
			foreach (PersonFieldInfo fieldInfo in AllPersonFields.PersonFields)
			{
				if ((fieldInfo.Field != PersonField.None) && (fieldInfo.Field != PersonField.CombinedName))
				{
					personElement.SetAttributeValue(fieldInfo.Name, record.GetNonNullField(fieldInfo.Field));
				}
			}
		}

		private void UpdatePictureElement(XElement pictureElement, UnmatchedPictureRecord record)
		{
			pictureElement.SetAttributeValue("Name", record.Name);
			pictureElement.SetAttributeValue("Contents", record.PictureContents);
		}

		/// <summary>
		/// Consumes a new ID and saves the advanced counter to NextID right away.
		/// </summary>
		private XElement CreatePictureElement(string name, string contents)
		{
			XElement element = new XElement("Picture",
				new XAttribute("ID", _nextItemId++),
				new XAttribute("Name", name),
				new XAttribute("Contents", contents));

			_xml.Element("People").SetAttributeValue("NextID", _nextItemId);

			return element;
		}

		/// <summary>
		/// Hands out a fresh ID for a person or picture built outside this class and saves the
		/// advanced counter at once.
		/// </summary>
		public int GetAndIncrementNextItemID()
		{
			int id = _nextItemId++;
			_xml.Element("People").SetAttributeValue("NextID", _nextItemId);
			return id;
		}

		/// <summary>
		/// Adds .jpg, .png and .bmp files as unmatched pictures. A missing folder does nothing.
		/// </summary>
		public void ImportPictures(string imageFolder, bool includeSubfolders, bool subfoldersAreGroupNames)
		{
			if (Directory.Exists(imageFolder))
			{
				// The patterns are searched one after another, so a file matching two patterns
				// would be added twice.
				string[] patterns = { "*.jpg", "*.png", "*.bmp" };
				XElement noGroupElement = GetOrCreateNoGroupElement();

				// Always retrieve from the root imageFolder
				SearchOption searchOption = 
					includeSubfolders ? 
						(subfoldersAreGroupNames ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories) :
						SearchOption.TopDirectoryOnly;

				foreach (string pattern in patterns)
				{
					string[] filePaths = Directory.GetFiles(imageFolder, pattern, searchOption);
					foreach (string filePath in filePaths)
					{
						string name = Path.GetFileNameWithoutExtension(filePath);
						// Names only need to be unique within the target group: an existing "Ann"
						// makes the next one "Ann1".
						name = CreateUniquePictureName(name, noGroupElement);
						string pictureFileContents = GetPictureFileContents(filePath);
						if (pictureFileContents != null) noGroupElement.Add(CreatePictureElement(name, pictureFileContents));
					}
				}

				// In group mode, each top-level subfolder becomes a group and its files are taken
				// from every depth below it.
				if (includeSubfolders)
				{
					if (subfoldersAreGroupNames)
					{
						XElement groupElement = null;

						// Retrieve from subdirectories
						string[] dirPaths = Directory.GetDirectories(imageFolder, "*", SearchOption.TopDirectoryOnly);
						foreach (string dirPath in dirPaths)
						{
							foreach (string pattern in patterns)
							{
								// A group is created only for a subfolder that holds matching
								// files, so empty folders add no groups.
								string[] filePaths = Directory.GetFiles(dirPath, pattern, SearchOption.AllDirectories);
								if (filePaths.Length > 0)
								{
									// The group name is the folder's own name.
									groupElement = GetOrCreateGroupElement(Path.GetFileName(dirPath));
								}
								foreach (string filePath in filePaths)
								{
									string name = Path.GetFileNameWithoutExtension(filePath);
									// Uniqueness is checked against that group's pictures, not the
									// NoGroup pictures.
									name = CreateUniquePictureName(name, groupElement);
									string pictureFileContents = GetPictureFileContents(filePath);
									if (pictureFileContents != null) groupElement.Add(CreatePictureElement(name, pictureFileContents));
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends 1, 2, 3 and so on until no picture in the group has the name. With "Ann" and
		/// "Ann1" taken, the result is "Ann2".
		/// </summary>
		private static string CreateUniquePictureName(string baseName, XElement groupElement)
		{
			var matchingPics = from picture in groupElement.Elements("Picture")
							   where (string)picture.Attribute("Name") == baseName
							   select picture;

			if (matchingPics.Count() > 0)
			{
				int suffix = 0;
				string newName;
				do
				{
					newName = baseName + Convert.ToString(++suffix);
					matchingPics = from picture in groupElement.Elements("Picture")
								   where (string)picture.Attribute("Name") == newName
								   select picture;

				} while (matchingPics.Count() > 0);
				baseName = newName;
			}

			return baseName;
		}

		/// <summary>
		/// Gives each person without a picture the picture whose Name equals their formatted name,
		/// and returns a line describing each match. None skips all matching.
		/// </summary>
		public string[] MatchPeopleWithPictures(ImageFileNameFormat imageFileNameFormat)
		{
			if (imageFileNameFormat == ImageFileNameFormat.None) return new string[0];
			List<string> matchedPairs = new List<string>();
			XElement noGroupElement = GetOrCreateNoGroupElement();
			// Grouped people are matched against their own group's pictures first, then against
			// NoGroup pictures.
			foreach (XElement groupElem in _xml.Element("People").Elements("Group"))
			{
				var people = from person in groupElem.Elements("Person")
							 where String.IsNullOrEmpty((string)person.Attribute("Picture"))
							 select person;

				foreach (XElement personElem in people)
				{
					string name = GetFormattedName(personElem, imageFileNameFormat);
					// The name comparison is ordinal and case-sensitive, so "smith, john" does not
					// match "Smith, John".
					var matchingPics = from picture in groupElem.Elements("Picture")
									   where (string)picture.Attribute("Name") == name
									   select picture;
					if (matchingPics.Count() > 0)
					{
						Merge(personElem, matchingPics.First());
						matchedPairs.Add((string)groupElem.Attribute("GroupName") + ": " + name);
					}
					else
					{
						matchingPics = from picture in noGroupElement.Elements("Picture")
									   where (string)picture.Attribute("Name") == name
									   select picture;
						if (matchingPics.Count() > 0)
						{
							Merge(personElem, matchingPics.First());
							matchedPairs.Add((string)groupElem.Attribute("GroupName") + ": " + name + " (match found in the \"No Group\" group)");
						}
					}
				}
			}
			{
				// Ungrouped people are matched only against NoGroup pictures, after the grouped
				// people have had their turn.
				var people = from person in noGroupElement.Elements("Person")
							 where String.IsNullOrEmpty((string)person.Attribute("Picture"))
							 select person;

				foreach (XElement personElem in people)
				{
					string name = GetFormattedName(personElem, imageFileNameFormat);
					var matchingPics = from picture in noGroupElement.Elements("Picture")
									   where (string)picture.Attribute("Name") == name
									   select picture;
					if (matchingPics.Count() > 0)
					{
						Merge(personElem, matchingPics.First());
						matchedPairs.Add("No Group: " + name);
					}
				}
				return matchedPairs.ToArray();
			}
		}

		/// <summary>
		/// Copies the Base64 contents onto the person and deletes the picture element, so a picture
		/// can match only one person.
		/// </summary>
		private void Merge(XElement personElem, XElement pictureElement)
		{
			personElem.SetAttributeValue("Picture", (string)pictureElement.Attribute("Contents"));
			pictureElement.Remove(); // unmatched picture
		}

		/// <summary>
		/// Builds "Last, First" or "First Last". A missing name attribute becomes empty, so "Smith"
		/// with no first name gives "Smith, ".
		/// </summary>
		private string GetFormattedName(XElement personElement, ImageFileNameFormat imageFileNameFormat)
		{
			string last = (string)personElement.Attribute("LastName");
			string first = (string)personElement.Attribute("FirstName");
			if (imageFileNameFormat == ImageFileNameFormat.LastCommaFirst)
			{
				return last + ", " + first;
			}
			else
			{
				return first + " " + last;
			}
		}

		private void Xml_Changed(object sender, XObjectChangeEventArgs e)
		{
			if (DataChanged != null) DataChanged(this, null);
		}

		/// <summary>
		/// Produces one row per grouped person (NoGroup people are excluded), with every storable
		/// field as text plus the group's name and sort order.
		/// </summary>
		public DataTable GetPeopleDataTable()
		{
			// Get writable fields
			var fields = from fieldInfo in AllPersonFields.PersonFields
						 where (fieldInfo.Field != PersonField.None) && (fieldInfo.Field != PersonField.CombinedName)
						 select fieldInfo;

			DataTable dataTable = new DataTable("People");
			foreach (PersonFieldInfo fieldInfo in fields)
			{
				dataTable.Columns.Add(fieldInfo.Name, typeof(string));
			}
			dataTable.Columns.Add("GroupName", typeof(string));
			dataTable.Columns.Add("GroupSortOrder", typeof(int));
			
			foreach (PersonRecord person in GetPeopleInAllGroups(null, PersonSortOrder.FirstName))
			{
				DataRow row = dataTable.NewRow();
				foreach (PersonFieldInfo fieldInfo in fields)
				{
					row[fieldInfo.Name] = person.GetNonNullField(fieldInfo.Field);
				}
				row["GroupName"] = person.GetNonNullField(PersonField.Group);
				// Reads the sort order from the person's own group element; the group always
				// exists because the person was found inside it.
				row["GroupSortOrder"] = (int)GetOrCreateGroupElement(person.GetNonNullField(PersonField.Group)).Attribute("GroupSortOrder");
				dataTable.Rows.Add(row);
			}
			return dataTable;
		}

		/// <summary>
		/// Removes the group together with every person and picture in it. An unknown name is first
		/// created by the lookup and then removed, and an empty name removes NoGroup.
		/// </summary>
		internal void DeleteGroup(string groupName)
		{
			XElement groupElement = GetOrCreateGroupElement(groupName);
			groupElement.Remove();
		}

		/// <summary>
		/// Adds the first free name among "New Group 1", "New Group 2" and so on, with sort order
		/// 0.
		/// </summary>
		internal void CreateNewGroup()
		{
			int suffix = 0;
			string groupName;
			IEnumerable<XElement> matchingGroups;
			do
			{
				groupName = "New Group " + Convert.ToString(++suffix);
				matchingGroups = from elem in _xml.Element("People").Elements("Group")
								 where (string)elem.Attribute("GroupName") == groupName
								 select elem;
			} while (matchingGroups.Count() > 0);
			GetOrCreateGroupElement(groupName);
		}

		/// <summary>
		/// Writes all people to a CSV file, in LastName order, without the Picture column. Each
		/// person's picture goes to a .jpg named after their combined name.
		/// </summary>
		internal void ExportAll(string csvFileName)
		{
			string csvFilePath = Path.GetDirectoryName(csvFileName);
			string csvFileNameBase = Path.GetFileNameWithoutExtension(csvFileName);

			// For "people.csv" the folder is "people_pictures", next to the CSV file.
			string pictureDir = Path.Combine(csvFilePath, csvFileNameBase + "_pictures");
			// The export folder is rebuilt on every run, with all its contents deleted.
			if (Directory.Exists(pictureDir))
			{
				Directory.Delete(pictureDir, true);
			}
			Directory.CreateDirectory(pictureDir);

			IEnumerable<PersonRecord> people = GetAllPeople(null, PersonSortOrder.LastName);
			var fields = from fieldInfo in AllPersonFields.PersonFields
						 where (fieldInfo.Field != PersonField.None) && (fieldInfo.Field != PersonField.CombinedName) && (fieldInfo.Field != PersonField.Picture)
						 select fieldInfo;
			using (StreamWriter csvFileStream = new StreamWriter(csvFileName))
			{
				bool isFirstColumn = true;
				foreach (PersonFieldInfo fieldInfo in fields)
				{
					if (isFirstColumn) isFirstColumn = false;
					else csvFileStream.Write(",");
					// Header cells are the fields' display names, in the same order as the value
					// columns below.
					csvFileStream.Write("\"" + fieldInfo.DisplayName + "\"");
				}
				csvFileStream.WriteLine();
				foreach (PersonRecord person in people)
				{
					isFirstColumn = true;
					foreach (PersonFieldInfo fieldInfo in fields)
					{
						if (isFirstColumn) isFirstColumn = false;
						else csvFileStream.Write(",");
						// Values are wrapped in quotes, and a quote inside is doubled.
						csvFileStream.Write("\"" + (person[fieldInfo.Field] ?? string.Empty).Replace("\"", "\"\"") + "\"");
					}
					csvFileStream.WriteLine();
					string pictureFile = Path.Combine(pictureDir, person.CombinedName + ".jpg");
					// A combined name containing path separators or ".." can resolve outside the
					// folder; such pictures are not written.
					if (IsInsideFolder(pictureFile, pictureDir)) ExportPicture(person.PictureBytes, pictureFile);
				}
				csvFileStream.Flush();
				csvFileStream.Close();
			}
		}

		/// <summary>
		/// True only when the full path lies under the folder. The separator added to the folder
		/// keeps "x_pictures2" from counting as inside "x_pictures", and the comparison ignores
		/// case.
		/// </summary>
		private static bool IsInsideFolder(string filePath, string folder)
		{
			string folderPath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(filePath).StartsWith(folderPath, StringComparison.OrdinalIgnoreCase);
		}

		private void ExportPicture(byte[] pictureBytes, string fileName)
		{
			// An empty byte array writes no file. FileMode.Create overwrites a file that already
			// has the same name.
			if (pictureBytes.Length > 0)
			{
				using (FileStream imageFileStream = new FileStream(fileName, FileMode.Create))
				{
					imageFileStream.Write(pictureBytes, 0, pictureBytes.Length);
					imageFileStream.Flush();
					imageFileStream.Close();
				}
			}
		}
	}
}
