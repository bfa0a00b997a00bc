/*
 * Runs the group commands by name on the default test drawing and checks the ObjectsGroup records,
 * message boxes and user attributes they leave. HostWithRoleGroups first runs TTNGRPBYROLE so the
 * other commands find one group per role. Answers and box results are queued on the host before
 * each command reads them.
 */
using System.Windows.Forms;
using Autodesk.AdvanceSteel.BuildingStructure;
using Autodesk.AdvanceSteel.ConstructionTypes;
using HostStubs;
using Xunit;

namespace Allano.Tests
{
    public class GroupsTests
    {
        /// <summary>
        /// Returns the object handles of the single group with the given name.
        /// </summary>
        static List<string> Members(string group) =>
            Store.Active.All<ObjectsGroup>().Single(g => g.Get("Name") == group).GetList("Objects");

        static TestHost HostWithRoleGroups()
        {
            var host = new TestHost();
            host.Run("TTNGRPBYROLE");
            return host;
        }

        [Fact]
        public void GroupsByRoleMakesOneGroupPerRoleHoldingEachAssembly()
        {
            using var host = HostWithRoleGroups();
            Assert.Equal(new[] { "Beam", "Column" }, Store.Active.All<ObjectsGroup>().Select(g => g.Get("Name")));
            // Every part of the Beam assemblies is placed in the Beam group, six handles in all.
            Assert.Equal(new[] { "10", "11", "20", "21", "30", "31" }, Members("Beam").OrderBy(h => h));
            Assert.Equal(new[] { "12", "22", "32" }, Members("Column").OrderBy(h => h));
        }

        [Fact]
        public void WhatGroupNamesTheGroupOfThePickedPart()
        {
            using var host = HostWithRoleGroups();
            // Handle 22 answers the pick prompt; that part belongs to the Column group.
            host.Answers.Enqueue("22");
            host.Run("TTNWHTGRP");
            Assert.Equal("Titan: Element is in group Column", host.Boxes.Single());
            Assert.Equal((0, 0, 0), TestHost.Held);
        }

        [Fact]
        public void TheGroupCommandsReleaseTheDocumentWhenTheyStopEarly()
        {
            using var host = new TestHost();
            // An empty answer is a missed pick, so TTNWHTGRP stops with You missed.
            host.Answers.Enqueue("");
            host.Run("TTNWHTGRP");
            // No role groups exist yet, so TTNDELGRP finds nothing to delete.
            host.Run("TTNDELGRP");
            ((AtomicElement)Store.Active.Find("20")).MainPartNumber = "";
            // An empty main part number on part 20 gives the unnumbered warning, while the text
            // Not defined gives the separate main part warning.
            host.Run("TTNGRPBYROLE");
            ((AtomicElement)Store.Active.Find("20")).MainPartNumber = "Not defined";
            host.Run("TTNGRPBYROLE");
            Assert.Equal(new[] { "Titan: You missed", "Information: No groups to delete.", "Warning!: Unnumbered single parts or assemblies were found. For this command to work correctly, the model must be fully numbered.", "Warning!: Main part not defined. Need full numbering!" }, host.Boxes);
            // Every early stop still ends with TestHost.Held at zero.
            Assert.Equal((0, 0, 0), TestHost.Held);
        }

        [Fact]
        public void GroupToAttributeWritesTheGroupNameOrTheNoGroupMarker()
        {
            using var host = HostWithRoleGroups();
            Store.Active.Add(new Autodesk.AdvanceSteel.Modelling.Plate());
            // The new plate gets a main part number but belongs to no group.
            Store.Active.Records.Last().Set("MainPartNumber", "X1");
            host.Run("SELECT");
            host.Run("TTNGRPTOATTR9");
            // The group name lands in user attribute 9, a part in no group gets Without group, and
            // only one box is shown.
            Assert.Equal("Beam", ((AtomicElement)Store.Active.Find("20")).GetUserAttribute(9));
            Assert.Equal("Column", ((AtomicElement)Store.Active.Find("12")).GetUserAttribute(9));
            Assert.Equal("Without group", ((AtomicElement)Store.Active.Records.Last()).GetUserAttribute(9));
            Assert.Single(host.Boxes);
        }

        [Fact]
        public void DeleteGroupsRemovesTheGroupsWithoutUnderscoreOnlyAfterYes()
        {
            using var host = HostWithRoleGroups();
            // A group whose name starts with an underscore is added to check that it survives
            // deletion.
            ObjectsGroup.create(null, "_Kept");
            host.BoxAnswer = DialogResult.No;
            host.Run("TTNDELGRP");
            // Answering No leaves all three groups.
            Assert.Equal(3, Store.Active.All<ObjectsGroup>().Count());

            host.BoxAnswer = DialogResult.Yes;
            host.Run("TTNDELGRP");
            // After Yes only the underscore group remains.
            Assert.Equal(new[] { "_Kept" }, Store.Active.All<ObjectsGroup>().Select(g => g.Get("Name")));
        }
    }
}
