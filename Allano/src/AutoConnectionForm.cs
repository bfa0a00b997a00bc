/*
 * Lets the user build a list of automatic connection rules, one per grid row, and apply them to
 * beams in the Advance Steel model. Each row mirrors the entry at the same index in the shared
 * Titan.autoConnectionTable, so adding, removing and loading rows always changes the grid and that
 * list together. Role and setting dialogs edit the list entry in place, and the grid handlers then
 * rebuild the cell text from it. Run walks the list inside one transaction and uses roleList and
 * dictionaryBeams to find each role's beams, and Save and Load move the non-None rules to and from
 * an XML file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Xsl;
using Autodesk.AdvanceSteel.ConstructionTypes;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Modeler;
using Autodesk.AdvanceSteel.CADLink.Database;
using Autodesk.AutoCAD.Runtime;
using static Allano.Titan;

namespace Allano
{
	public class AutoConnectionForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Root object for XmlSerializer, so the rules are written and read as one array under a
		/// single element.
		/// </summary>
		public class AutoConnectionArrayClass
		{
			public Titan.AutoConnectionClass[] cutoutSets;
		}

		private IContainer components = null;

		public System.Windows.Forms.DataGridView dataGridAutoConnection;

		private System.Windows.Forms.Button buttonRun;

		private System.Windows.Forms.DataGridViewComboBoxColumn typeColumn;

		private System.Windows.Forms.DataGridViewButtonColumn roleColumn;

		private System.Windows.Forms.DataGridViewButtonColumn settingColumn;

		private System.Windows.Forms.DataGridViewButtonColumn delColumn;

		private System.Windows.Forms.Button buttonAddString;

		private System.Windows.Forms.Button buttonSave;

		private System.Windows.Forms.Button buttonLoad;

		/// <summary>
		/// Localized labels read once per form; the type column offers them, and each rule's
		/// conType stores one of these strings, so every comparison in this form is against the
		/// current language's text.
		/// </summary>
		private string sNone = Titan.ReadINI(ini_TransPath, "Dialogs", "None");
		private string sShorten = Titan.ReadINI(ini_TransPath, "Dialogs", "Shorten");
		private string sCutAtObj = Titan.ReadINI(ini_TransPath, "Dialogs", "Cut at object");
		private string sCutAtWeb = Titan.ReadINI(ini_TransPath, "Dialogs", "Cut at web");
		private string sMitterCut = Titan.ReadINI(ini_TransPath, "Dialogs", "Miter cut");
		private string sNotch = Titan.ReadINI(ini_TransPath, "Dialogs", "Notch");
		private string sSet = Titan.ReadINI(ini_TransPath, "Dialogs", "Set");
		private string sGap = Titan.ReadINI(ini_TransPath, "Dialogs", "Gap");

		/// <summary>
		/// Builds a starting row for each role in roleList, so roleList must hold at least one
		/// entry or indexing it throws.
		/// </summary>
		public AutoConnectionForm()
		{
			InitializeComponent();


			buttonAddString.Text = ReadINI(ini_TransPath, "Dialogs", "Add String");
			buttonSave.Text = ReadINI(ini_TransPath, "Dialogs", "Save");
			buttonLoad.Text = ReadINI(ini_TransPath, "Dialogs", "Load");
			buttonRun.Text = ReadINI(ini_TransPath, "Dialogs", "RUN");

			typeColumn.HeaderText = ReadINI(ini_TransPath, "Dialogs", "Type");
			roleColumn.HeaderText = ReadINI(ini_TransPath, "Dialogs", "Element roles");
			settingColumn.HeaderText = ReadINI(ini_TransPath, "Dialogs", "Settings");
			delColumn.HeaderText = ReadINI(ini_TransPath, "Dialogs", "Remove");

			// The shared list is emptied first so that list index and grid row index start aligned
			// at zero.
			autoConnectionTable.Clear();

			string[] comboItems = { sNone, sShorten, sCutAtObj, sCutAtWeb, sMitterCut, sNotch };
			string sRole2 = roleList[0];
			string sRole3 = roleList[0];

			typeColumn.Items.AddRange(comboItems);

			// With three or more roles, role 2 and role 3 default to the second and third roles;
			// with one or two roles all three default to the first, e.g. roles {A, B} give A/A/A.
			if (roleList.Count() > 2)
			{
				sRole2 = roleList[1];
				sRole3 = roleList[2];
			}

			foreach (string item in roleList)
			{
				// A role equal to the None label gets neither a rule nor a row, which keeps the
				// two collections the same length.
				Titan.AutoConnectionClass autoConnectionItem = new Titan.AutoConnectionClass();
				autoConnectionItem.conType = sNone;
				autoConnectionItem.conRole1 = item;
				autoConnectionItem.conRole2 = sRole2;
				autoConnectionItem.conRole3 = sRole3;
				// The rule is listed before its row is added: adding a row may raise
				// CellValueChanged, which reads the rule at the row's index.
				if (item != sNone)
				{
					autoConnectionTable.Add(autoConnectionItem);
					dataGridAutoConnection.Rows.Add(sNone, item, sSet, ReadINI(ini_TransPath, "Dialogs", "Remove"));
				}
			}

		}

		/// <summary>
		/// Column 1 opens the role dialog and column 2 opens the settings dialog, both given the
		/// row index so they edit autoConnectionTable at that index; column 3 deletes the rule.
		/// Header clicks have RowIndex -1 and are ignored.
		/// </summary>
		private void dataGridAutoConnection_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 1 && e.RowIndex >= 0)
			{
				new ACRoleForm(e.RowIndex)
				{
					Location = Cursor.Position
				}.ShowDialog();

				// The dialog has already changed the rule, so the button text is rebuilt from it:
				// Shorten shows one role, the cut and notch types show "role1 / role2", and None
				// shows the Set label.
				string sType = dataGridAutoConnection[0, e.RowIndex].Value.ToString();

				if (sType == sNone)
				{
					dataGridAutoConnection[1, e.RowIndex].Value = sSet;
				}
				else if (sType == sShorten)
				{
					dataGridAutoConnection[1, e.RowIndex].Value = autoConnectionTable[e.RowIndex].conRole1;
				}
				else if (sType == sCutAtObj || sType == sMitterCut || sType == sNotch || sType == sCutAtWeb)
				{
					dataGridAutoConnection[1, e.RowIndex].Value = autoConnectionTable[e.RowIndex].conRole1 + " / " + autoConnectionTable[e.RowIndex].conRole2;
				}

			}

			if (e.ColumnIndex == 2 && e.RowIndex >= 0)
			{
				new ACSetForm(e.RowIndex)
				{
					Location = Cursor.Position
				}.ShowDialog();

				string sType = dataGridAutoConnection[0, e.RowIndex].Value.ToString();
				// Shorten and Notch show both lengths; the cut types show only the first, prefixed
				// by the Gap label.
				if (sType == sShorten || sType == sNotch)
				{
					if (Titan.ttn_units == "imperial")
					{
						// Lengths are held in millimetres and divided by 25.4 for imperial
						// display, e.g. 50.8 becomes 2 before architectural formatting.
						dataGridAutoConnection[2, e.RowIndex].Value = Converter.DistanceToString(autoConnectionTable[e.RowIndex].conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght) + " / " + Converter.DistanceToString(autoConnectionTable[e.RowIndex].conShortening2 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
					}
					else
					{
						dataGridAutoConnection[2, e.RowIndex].Value = autoConnectionTable[e.RowIndex].conShortening1.ToString() + " / " + autoConnectionTable[e.RowIndex].conShortening2.ToString();
					}
				}
				else if (sType == sCutAtObj || sType == sMitterCut || sType == sCutAtWeb)
				{
					if (Titan.ttn_units == "imperial")
					{
						dataGridAutoConnection[2, e.RowIndex].Value = sGap + " " + Converter.DistanceToString(autoConnectionTable[e.RowIndex].conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
					}
					else
					{
						dataGridAutoConnection[2, e.RowIndex].Value = sGap + " " + autoConnectionTable[e.RowIndex].conShortening1.ToString();
					}
				}
				else
				{
					dataGridAutoConnection[2, e.RowIndex].Value = sSet;
				}

			}


			// The grid row and the list entry are removed at the same index, so later rows keep
			// matching their rules.
			if (e.ColumnIndex == 3 && e.RowIndex >= 0)
			{
				dataGridAutoConnection.Rows.RemoveAt(e.RowIndex);
				autoConnectionTable.RemoveAt(e.RowIndex);
			}
		}

		/// <summary>
		/// Fires when a type is picked in column 0; it refreshes the role and setting texts for the
		/// new type from the rule's stored values, then records the type on the rule.
		/// </summary>
		private void dataGridAutoConnection_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 0 && e.RowIndex >= 0)
			{
				if (dataGridAutoConnection[0, e.RowIndex].Value.ToString() == sNone)
				{
					dataGridAutoConnection[1, e.RowIndex].Value = sSet;
					dataGridAutoConnection[2, e.RowIndex].Value = sSet;
				}
				else if (dataGridAutoConnection[0, e.RowIndex].Value.ToString() == sShorten)
				{
					dataGridAutoConnection[1, e.RowIndex].Value = autoConnectionTable[e.RowIndex].conRole1;
					if (Titan.ttn_units == "imperial")
					{
						dataGridAutoConnection[2, e.RowIndex].Value = Converter.DistanceToString(autoConnectionTable[e.RowIndex].conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght) + " / " + Converter.DistanceToString(autoConnectionTable[e.RowIndex].conShortening2 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
					}
					else
					{
						dataGridAutoConnection[2, e.RowIndex].Value = autoConnectionTable[e.RowIndex].conShortening1.ToString() + " / " + autoConnectionTable[e.RowIndex].conShortening2.ToString();
					}
				}
				else if (dataGridAutoConnection[0, e.RowIndex].Value.ToString() == sCutAtObj || dataGridAutoConnection[0, e.RowIndex].Value.ToString() == sMitterCut || dataGridAutoConnection[0, e.RowIndex].Value.ToString() == sCutAtWeb)
				{
					dataGridAutoConnection[1, e.RowIndex].Value = autoConnectionTable[e.RowIndex].conRole1 + " / " + autoConnectionTable[e.RowIndex].conRole2;
					if (Titan.ttn_units == "imperial")
					{
						dataGridAutoConnection[2, e.RowIndex].Value = sGap + " " + Converter.DistanceToString(autoConnectionTable[e.RowIndex].conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
					}
					else
					{
						dataGridAutoConnection[2, e.RowIndex].Value = sGap + " " + autoConnectionTable[e.RowIndex].conShortening1.ToString();
					}
				}
				else if (dataGridAutoConnection[0, e.RowIndex].Value.ToString() == sNotch)
				{
					dataGridAutoConnection[1, e.RowIndex].Value = autoConnectionTable[e.RowIndex].conRole1 + " / " + autoConnectionTable[e.RowIndex].conRole2;
					if (Titan.ttn_units == "imperial")
					{
						dataGridAutoConnection[2, e.RowIndex].Value = Converter.DistanceToString(autoConnectionTable[e.RowIndex].conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght) + " / " + Converter.DistanceToString(autoConnectionTable[e.RowIndex].conShortening2 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
					}
					else
					{
						dataGridAutoConnection[2, e.RowIndex].Value = autoConnectionTable[e.RowIndex].conShortening1.ToString() + " / " + autoConnectionTable[e.RowIndex].conShortening2.ToString();
					}
				}
				// conType is written last, after the display is updated, so the rule always holds
				// the label text shown in the combo cell.
				autoConnectionTable[e.RowIndex].conType = this.dataGridAutoConnection[0, e.RowIndex].Value.ToString();
			}
		}

		/// <summary>
		/// A combo cell stays dirty until it is committed; committing at once makes
		/// CellValueChanged fire on selection instead of only when the cell is left.
		/// </summary>
		private void dataGridAutoConnection_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (((DataGridView)sender).IsCurrentCellDirty)
			{
				((DataGridView)sender).CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		/// <summary>
		/// Applies every rule to the model inside one locked document and one transaction, then
		/// closes the form. The beams of each role come from dictionaryBeams, keyed by role name.
		/// </summary>
		private void buttonRun_Click(object sender, EventArgs e)
		{

            DocumentManager.LockCurrentDocument();
			Transaction transaction = TransactionManager.StartTransaction();

			foreach (var item in autoConnectionTable)
			{
				try
				{
					// Shorten adds a shortening only at a beam end that has none yet and only when
					// that end's value is nonzero; e.g. values 0 and 20 add just an end shortening
					// of 20.
					if (item.conType == sShorten && roleList.Contains(item.conRole1))
					{

						foreach (ObjectId beamID in dictionaryBeams[item.conRole1])
						{
							Beam acBeam = DatabaseManager.Open(beamID) as Beam;

							Tuple<bool, bool> check = CheckShortenings(acBeam.GetFeatures(false).ToList<ObjectId>());
							if ((!check.Item1) && (item.conShortening1 != 0))
							{
								BeamShortening shorteningItem1 = new BeamShortening(Beam.eEnd.kStartWCS, item.conShortening1);
								acBeam.AddFeature(shorteningItem1);
							}
							if ((!check.Item2) && (item.conShortening2 != 0))
							{
								BeamShortening shorteningItem2 = new BeamShortening(Beam.eEnd.kEndWCS, item.conShortening2);
								acBeam.AddFeature(shorteningItem2);
							}
						}
					}


					// Cut rules need both roles to exist; the cut-at-object rule uses the
					// FitterJoint construction and the cut-at-web rule uses FitterJoint1.
					if ((roleList.Contains(item.conRole1) && roleList.Contains(item.conRole2)))
					{
						if ((item.conType == sCutAtObj || item.conType == sCutAtWeb))
						{
							foreach (ObjectId beamID in dictionaryBeams[item.conRole1])
							{
								Beam acBeam = DatabaseManager.Open(beamID) as Beam;
								// The role 1 beam's body includes its existing features, so a role
								// 2 beam end counts as touching only if it lies inside that shaped
								// solid.
								ModelerBody body = acBeam.GetModeler(Autodesk.AdvanceSteel.Modeler.BodyContext.eBodyContext.kFeaturesApplied);

								foreach (ObjectId beam2ID in dictionaryBeams[item.conRole2])
								{
									// A beam listed under both roles is never joined to itself.
									if (beamID != beam2ID)
									{

										StraightBeam acBeam2 = DatabaseManager.Open(beam2ID) as StraightBeam;

										Tuple<bool, bool> check = CheckShortenings(acBeam2.GetFeatures(false).ToList<ObjectId>());

										Point3d bp1 = acBeam2.GetPointAtStart();
										Point3d bp2 = acBeam2.GetPointAtEnd();
										string sSaName = "";

										if (item.conType == sCutAtObj)
										{
											sSaName = "FitterJoint";
										}
										else
										{
											sSaName = "FitterJoint1";
										}

										// A joint is made at a role 2 end only when that end has
										// no shortening and lies inside the role 1 body; a beam
										// with both ends inside gets two joints.
										if (!check.Item1 && body.Contains(bp1))
										{
											UserAutoConstructionObject createdObject = null;

											List<Tuple<FilerObject, Point3d>> filerObjects = new List<Tuple<FilerObject, Point3d>>();
											// The first entry is the role 1 beam at its centre
											// point and the second is the role 2 beam at the end
											// being cut.
											filerObjects.Add(new Tuple<FilerObject, Point3d>(acBeam, acBeam.CenterPoint));

											filerObjects.Add(new Tuple<FilerObject, Point3d>(acBeam2, acBeam2.GetPointAtStart()));

											createdObject = new UserAutoConstructionObject(sSaName, filerObjects, new List<Point3d>());

											if (createdObject != null)
											{
												// Parameters are written into the filer returned by
												// Save and handed back with Load before Update;
												// flags are written as 1 only when set.
												IFiler assignments = createdObject.Save();

												assignments.WriteItem(item.conShortening1, "GapBetMems");

												if (item.conStraightCut)
												{
													assignments.WriteItem(1, "StraightCut");
												}

												if(item.conWeld)
                                                {
													assignments.WriteItem(1, "CreateWeld");
                                                }

												createdObject.Load(assignments);
												createdObject.Update();
											}
										}

										if (!check.Item2 && body.Contains(bp2))
										{
											UserAutoConstructionObject createdObject = null;
											Dictionary<FilerObject, Point3d> filerObjects = new Dictionary<FilerObject, Point3d>();

											filerObjects.Add(acBeam, acBeam.CenterPoint);
											filerObjects.Add(acBeam2, acBeam2.GetPointAtEnd());
											createdObject = new UserAutoConstructionObject(sSaName, filerObjects.Select(o => Tuple.Create(o.Key, o.Value)).ToList(), new List<Point3d>());

											if (createdObject != null)
											{
												IFiler assignments = createdObject.Save();

												assignments.WriteItem(item.conShortening1, "GapBetMems");

												if (item.conStraightCut)
												{
													assignments.WriteItem(1, "StraightCut");
												}

												if (item.conWeld)
												{
													assignments.WriteItem(1, "CreateWeld");
												}

												createdObject.Load(assignments);
												createdObject.Update();
											}
										}

									}
								}
							}
						}
					}


					if ((roleList.Contains(item.conRole1) && roleList.Contains(item.conRole2) && item.conType == sMitterCut))
					{
						// Miter rules pair each role 1 beam with each other role 2 beam whose ends
						// meet.
						foreach (ObjectId beam1ID in dictionaryBeams[item.conRole1])
						{
							Beam acBeam1 = DatabaseManager.Open(beam1ID) as Beam;
							Point3d point1 = new Point3d();
							Point3d point2 = new Point3d();
							foreach (ObjectId beam2ID in dictionaryBeams[item.conRole2])
							{
								if (beam1ID != beam2ID)
								{

									Beam acBeam2 = DatabaseManager.Open(beam2ID) as Beam;

									Tuple<bool, bool> check1 = CheckShortenings(acBeam1.GetFeatures(false).ToList<ObjectId>());
									Tuple<bool, bool> check2 = CheckShortenings(acBeam2.GetFeatures(false).ToList<ObjectId>());

									// End pairs are tested start-start, start-end, end-end,
									// end-start, and the first pair closer than 10 with no
									// shortening on either end is used; e.g. starts 4 apart take
									// the first branch.
									if (acBeam1.GetPointAtStart().DistanceTo(acBeam2.GetPointAtStart()) < 10 && (!check1.Item1 && !check2.Item1))
									{
										point1 = acBeam1.GetPointAtStart();
										point2 = acBeam2.GetPointAtStart();
									}
									else if (acBeam1.GetPointAtStart().DistanceTo(acBeam2.GetPointAtEnd()) < 10 && (!check1.Item1 && !check2.Item2))
									{
										point1 = acBeam1.GetPointAtStart();
										point2 = acBeam2.GetPointAtEnd();
									}
									else if (acBeam1.GetPointAtEnd().DistanceTo(acBeam2.GetPointAtEnd()) < 10 && (!check1.Item2 && !check2.Item2))
									{
										point1 = acBeam1.GetPointAtEnd();
										point2 = acBeam2.GetPointAtEnd();
									}
									else if (acBeam1.GetPointAtEnd().DistanceTo(acBeam2.GetPointAtStart()) < 10 && (!check1.Item2 && !check2.Item1))
									{
										point1 = acBeam1.GetPointAtEnd();
										point2 = acBeam2.GetPointAtStart();
									}
									else
									{
										// Pairs with no free ends closer than 10 are skipped.
										continue;
									}

									if (point1 != null && point2 != null)
									{
										UserAutoConstructionObject createdObject = null;
										Dictionary<FilerObject, Point3d> filerObjects = new Dictionary<FilerObject, Point3d>();

										filerObjects.Add(acBeam1, point1);
										filerObjects.Add(acBeam2, point2);

										if (createdObject != null)
										{
											IFiler assignments = createdObject.Save();

											assignments.WriteItem(item.conShortening1, "GapBetMems");
											if (item.conWeld)
											{
												assignments.WriteItem(1, "CreateWeld");
											}
											createdObject.Load(assignments);
											createdObject.Update();
										}
									}
								}

							}
						}
					}

					// Notch rules use the ParametricNotch construction with the role 1 beam's
					// centre point and the matching role 2 end, under the same inside-the-body and
					// no-shortening tests as the cut rules.
					if ((roleList.Contains(item.conRole1) && roleList.Contains(item.conRole2) && item.conType == sNotch))
					{
						foreach (ObjectId beam1ID in dictionaryBeams[item.conRole1])
						{
							StraightBeam acBeam1 = DatabaseManager.Open(beam1ID) as StraightBeam;
							ModelerBody body = acBeam1.GetModeler(Autodesk.AdvanceSteel.Modeler.BodyContext.eBodyContext.kFeaturesApplied);
							foreach (ObjectId beam2ID in dictionaryBeams[item.conRole2])
							{
								if (beam1ID != beam2ID)
								{

									StraightBeam acBeam2 = DatabaseManager.Open(beam2ID) as StraightBeam;

									Tuple<bool, bool> check = CheckShortenings(acBeam2.GetFeatures(false).ToList<ObjectId>());

									Point3d point1 = acBeam2.GetPointAtStart();
									Point3d point2 = acBeam2.GetPointAtEnd();

									if (!check.Item1 && body.Contains(point1))
									{
										UserAutoConstructionObject createdObject = null;
										Dictionary<FilerObject, Point3d> filerObjects = new Dictionary<FilerObject, Point3d>();

										filerObjects.Add(acBeam1, acBeam1.CenterPoint);
										filerObjects.Add(acBeam2, acBeam2.GetPointAtStart());
										createdObject = new UserAutoConstructionObject("ParametricNotch", filerObjects.Select(o => Tuple.Create(o.Key, o.Value)).ToList(), new List<Point3d>());

										if (createdObject != null)
										{
											IFiler assignments = createdObject.Save();

											// The first length sets both the web and side flange
											// distances, and the second length sets the inner
											// flange distance.
											assignments.WriteItem(item.conShortening1, "WebDistance");
											assignments.WriteItem(item.conShortening1, "SideFlangeDistance");
											assignments.WriteItem(item.conShortening2, "InnerFlangeDistance");
										
											if (item.conStraightCut)
											{
												assignments.WriteItem(1, "CutParallel");
											}

											if (item.conWeld)
											{
												assignments.WriteItem(1, "CreateWeld");
												// A weld is asked for by writing both CreateWeld and
												// WeldLocation as 1.
												assignments.WriteItem(1, "WeldLocation");
											}

											createdObject.Load(assignments);
											createdObject.Update();
										}
									}
									if (!check.Item2 && body.Contains(point2))
									{
										UserAutoConstructionObject createdObject = null;
										List<Tuple<FilerObject, Point3d>> filerObjects = new List<Tuple<FilerObject, Point3d>>();

										filerObjects.Add(new Tuple<FilerObject, Point3d>(acBeam1, acBeam1.CenterPoint));

										filerObjects.Add(new Tuple<FilerObject, Point3d>(acBeam2, acBeam2.GetPointAtEnd()));

										createdObject = new UserAutoConstructionObject("ParametricNotch", filerObjects, new List<Point3d>());


										if (createdObject != null)
										{
											IFiler assignments = createdObject.Save();

											assignments.WriteItem(item.conShortening1, "WebDistance");
											assignments.WriteItem(item.conShortening1, "SideFlangeDistance");
											assignments.WriteItem(item.conShortening2, "InnerFlangeDistance");
											if (item.conStraightCut)
											{
												assignments.WriteItem(1, "CutParallel");
											}
											if (item.conWeld)
											{
												assignments.WriteItem(1, "CreateWeld");
												assignments.WriteItem(1, "WeldLocation");
											}

											createdObject.Load(assignments);
											createdObject.Update();
										}
									}
								}

							}
						}
					}

				}
				catch
				{
					// A failure stops only the current rule; features it already added stay, and
					// the loop moves on to the next rule.
					MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "An incorrect value has been entered!"));
				}
			}

			// Errors are caught per rule inside the loop, so the commit and unlock are reached
			// even when a rule fails.
			transaction.Commit();
			DocumentManager.UnlockCurrentDocument();

			Close();
		}

		/// <summary>
		/// A new row starts as None with the constructor's defaults: the first role, and the second
		/// and third roles for role 2 and role 3 when there are three or more roles.
		/// </summary>
		private void buttonAddString_Click(object sender, EventArgs e)
		{
			Titan.AutoConnectionClass autoConnectionItem = new Titan.AutoConnectionClass();
			autoConnectionItem.conType = sNone;
			autoConnectionItem.conRole1 = roleList[0];
			autoConnectionItem.conRole2 = roleList.Count() > 2 ? roleList[1] : roleList[0];
			autoConnectionItem.conRole3 = roleList.Count() > 2 ? roleList[2] : roleList[0];
			autoConnectionTable.Add(autoConnectionItem);
			dataGridAutoConnection.Rows.Add(sNone, roleList[0], sSet, ReadINI(ini_TransPath, "Dialogs", "Remove"));
		}

		/// <summary>
		/// Scans a beam's features and returns whether any shortening sits at the start (Item1) and
		/// at the end (Item2); features that are not shortenings are ignored, and an empty list
		/// gives (false, false).
		/// </summary>
		public static Tuple<bool, bool> CheckShortenings(List<ObjectId> beamFeatures)
		{
			bool start = false;
			bool end = false;
			foreach (ObjectId featureId in beamFeatures)
			{
				BeamShortening fShortning = DatabaseManager.Open(featureId) as BeamShortening;
				if (null != fShortning)
				{
					if (fShortning.End == Beam.eEnd.kStartWCS)
					{
						start = true;
					}
					if (fShortning.End == Beam.eEnd.kEndWCS)
					{
						end = true;
					}
				}
			}

			return new Tuple<bool, bool>(start, end);
		}

		/// <summary>
		/// Writes only rules whose type is not None to the fixed settings path, replacing any
		/// earlier file.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			AutoConnectionArrayClass setsArray = new AutoConnectionArrayClass();
			List<Titan.AutoConnectionClass> autoConnectionSets = new List<Titan.AutoConnectionClass>();
			foreach (Titan.AutoConnectionClass set in autoConnectionTable)
			{
				// Because conType holds the localized label, a file saved in one language lists
				// types that Load will drop under another language.
				if (set.conType != sNone)
				{
					autoConnectionSets.Add(set);
				}
			}
			setsArray.cutoutSets = autoConnectionSets.ToArray();


			XmlSerializer saveSetsAutoConnection = new XmlSerializer(typeof(AutoConnectionArrayClass));
			using (StreamWriter streamWriter = new StreamWriter(Titan.xmlAutoConnectionSetsPath))
			{
				saveSetsAutoConnection.Serialize(streamWriter, setsArray);
			}
		}

		/// <summary>
		/// Loading replaces autoConnectionTable with the file's rules whose types match the current
		/// labels and rebuilds the grid, one row per rule. A damaged file changes nothing.
		/// </summary>
		private void buttonLoad_Click(object sender, EventArgs e)
		{

			if (File.Exists(Titan.xmlAutoConnectionSetsPath))
			{
				XmlSerializer setsAutoconnection = new XmlSerializer(typeof(AutoConnectionArrayClass));
				using (StreamReader streamReader = new StreamReader(Titan.xmlAutoConnectionSetsPath))
				{
					AutoConnectionArrayClass loadedArray;
					try
					{
						// A malformed file raises InvalidOperationException; the shared list and
						// grid are left untouched in that case.
						loadedArray = (AutoConnectionArrayClass)setsAutoconnection.Deserialize(streamReader);
					}
					catch (InvalidOperationException)
					{
						MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Save file is damaged or doesn’t exist!"));
						return;
					}
					Titan.autoConnectionTable.Clear();
					// Only rules of the types this form lists get a row, so the others are not loaded
					// and each row stays at the index of its rule.
					Titan.autoConnectionTable = loadedArray.cutoutSets.Where(item => item.conType != sNone && typeColumn.Items.Contains(item.conType)).ToList<Titan.AutoConnectionClass>();
					dataGridAutoConnection.Rows.Clear();

					foreach (Titan.AutoConnectionClass item in Titan.autoConnectionTable)
					{
						string length1;
						string length2;
						// Row text is built the same way the grid handlers build it, so loaded
						// rows look like edited ones.
						if (Titan.ttn_units == "imperial")
						{
							length1 = Converter.DistanceToString(item.conShortening1 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
							length2 = Converter.DistanceToString(item.conShortening2 / 25.4, DistanceUnitFormat.Architectural, Titan.ttn_roundLenght);
						}
						else
						{
							length1 = item.conShortening1.ToString();
							length2 = item.conShortening2.ToString();
						}

						if (item.conType == sShorten)
						{
							dataGridAutoConnection.Rows.Add(item.conType, item.conRole1, length1 + " / " + length2, ReadINI(ini_TransPath, "Dialogs", "Remove"));
						}
						else if (item.conType == sCutAtObj || item.conType == sCutAtWeb || item.conType == sMitterCut)
						{
							dataGridAutoConnection.Rows.Add(item.conType, item.conRole1 + " / " + item.conRole2, sGap + " " + length1, ReadINI(ini_TransPath, "Dialogs", "Remove"));
						}
						else if (item.conType == sNotch)
						{
							dataGridAutoConnection.Rows.Add(item.conType, item.conRole1 + " / " + item.conRole2, length1 + " / " + length2, ReadINI(ini_TransPath, "Dialogs", "Remove"));
						}

					}
					// The grid may have begun editing the first cell while the rows were added;
					// the editor takes the loaded value, so leaving the cell keeps the type.
					dataGridAutoConnection.RefreshEdit();
				}
			}
			else
			{
				MessageBox.Show(ReadINI(ini_TransPath, "Dialogs", "Save file is damaged or doesn’t exist!"));
			}
		}

		/// <summary>
		/// Disposes designer components along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The column order here sets the indexes the handlers use: 0 type, 1 roles, 2 settings, 3
		/// remove. User-added rows are disabled, so no placeholder row breaks the row-to-rule index
		/// match, and EditOnEnter starts editing a cell as soon as it becomes current.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridAutoConnection = new System.Windows.Forms.DataGridView();
			this.typeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.roleColumn = new System.Windows.Forms.DataGridViewButtonColumn();
			this.settingColumn = new System.Windows.Forms.DataGridViewButtonColumn();
			this.delColumn = new System.Windows.Forms.DataGridViewButtonColumn();
			this.buttonRun = new System.Windows.Forms.Button();
			this.buttonAddString = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonLoad = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridAutoConnection)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridAutoConnection
			// 
			this.dataGridAutoConnection.AllowUserToAddRows = false;
			this.dataGridAutoConnection.AllowUserToDeleteRows = false;
			this.dataGridAutoConnection.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridAutoConnection.CausesValidation = false;
			this.dataGridAutoConnection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridAutoConnection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.typeColumn,
            this.roleColumn,
            this.settingColumn,
            this.delColumn});
			this.dataGridAutoConnection.Dock = System.Windows.Forms.DockStyle.Top;
			this.dataGridAutoConnection.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridAutoConnection.Location = new System.Drawing.Point(0, 0);
			this.dataGridAutoConnection.Name = "dataGridAutoConnection";
			this.dataGridAutoConnection.RowHeadersVisible = false;
			this.dataGridAutoConnection.Size = new System.Drawing.Size(634, 329);
			this.dataGridAutoConnection.TabIndex = 0;
			this.dataGridAutoConnection.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridAutoConnection_CellContentClick);
			this.dataGridAutoConnection.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridAutoConnection_CellValueChanged);
			this.dataGridAutoConnection.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridAutoConnection_CurrentCellDirtyStateChanged);
			// 
			// typeColumn
			// 
			this.typeColumn.HeaderText = "Type";
			this.typeColumn.Name = "typeColumn";
			this.typeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.typeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.typeColumn.Width = 140;
			// 
			// roleColumn
			// 
			this.roleColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.roleColumn.HeaderText = "Element roles";
			this.roleColumn.Name = "roleColumn";
			this.roleColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.roleColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// settingColumn
			// 
			this.settingColumn.HeaderText = "Settings";
			this.settingColumn.Name = "settingColumn";
			this.settingColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.settingColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// delColumn
			// 
			this.delColumn.HeaderText = "Remove";
			this.delColumn.Name = "delColumn";
			this.delColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.delColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.delColumn.Width = 55;
			// 
			// buttonRun
			// 
			this.buttonRun.Location = new System.Drawing.Point(522, 330);
			this.buttonRun.Name = "buttonRun";
			this.buttonRun.Size = new System.Drawing.Size(112, 30);
			this.buttonRun.TabIndex = 2;
			this.buttonRun.Text = "RUN";
			this.buttonRun.UseVisualStyleBackColor = true;
			this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
			// 
			// buttonAddString
			// 
			this.buttonAddString.Location = new System.Drawing.Point(0, 330);
			this.buttonAddString.Name = "buttonAddString";
			this.buttonAddString.Size = new System.Drawing.Size(120, 30);
			this.buttonAddString.TabIndex = 3;
			this.buttonAddString.Text = "Add String";
			this.buttonAddString.UseVisualStyleBackColor = true;
			this.buttonAddString.Click += new System.EventHandler(this.buttonAddString_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(126, 330);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(120, 30);
			this.buttonSave.TabIndex = 4;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonLoad
			// 
			this.buttonLoad.Location = new System.Drawing.Point(252, 330);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(120, 30);
			this.buttonLoad.TabIndex = 5;
			this.buttonLoad.Text = "Load";
			this.buttonLoad.UseVisualStyleBackColor = true;
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// AutoConnectionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 361);
			this.Controls.Add(this.buttonLoad);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonAddString);
			this.Controls.Add(this.buttonRun);
			this.Controls.Add(this.dataGridAutoConnection);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "AutoConnectionForm";
			this.Text = "AutoConnectionForm";
			((System.ComponentModel.ISupportInitialize)(this.dataGridAutoConnection)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
