/*
 * Command TTNFLTR (ТТНФЛТР) collects every beam, plate, plate-base, board and polybeam in the
 * model. It selects them in the AutoCAD editor and then queues a command that switches
 * representation mode off.
 */
using System.Linq;
using Autodesk.AdvanceSteel.Runtime;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.ConstructionTypes.Connections;
using Autodesk.AdvanceSteel.Connections;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Internal;
using Utils = Autodesk.AutoCAD.Internal.Utils;
using Autodesk.AdvanceSteel.CADLink.Database;

namespace Allano
{
    public class Supvis
    {

        [CommandMethod("TEST_GROUP", "TTNFLTR", "ТТНФЛТР", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void Create()
        {
            // The Advance Steel document lock and transaction are taken here. Both return paths
            // commit the transaction and release the lock.
            DocumentManager.LockCurrentDocument();
            var tr = TransactionManager.StartTransaction();

            ClassTypeFilter filt = new ClassTypeFilter();
            filt.AppendAcceptedBaseClass(FilerObject.eObjectType.kBeamType);
            filt.AppendAcceptedBaseClass(FilerObject.eObjectType.kPlateType);
            filt.AppendAcceptedBaseClass(FilerObject.eObjectType.kPlateBaseType);
            filt.AppendAcceptedBaseClass(FilerObject.eObjectType.kBoardType);
            filt.AppendAcceptedBaseClass(FilerObject.eObjectType.kPolyBeamType);
            // The filter matches objects by accepted base class, so derived types of these five
            // kinds are included too.
            DatabaseManager.GetModelObjectIds(out var modelIds, filt);

            // The array has one slot per model id. An object that fails to open leaves a default
            // ObjectId in its slot.
            var acadIds = new Autodesk.AutoCAD.DatabaseServices.ObjectId[modelIds.Count()];
            for (int i = 0; i < modelIds.Count(); i++)
            {
                var obj = DatabaseManager.Open(modelIds[i]);
                if (obj != null)
                {
                    var reprId = DatabaseManager.GetReprId(obj);
                    acadIds[i] = new Autodesk.AutoCAD.DatabaseServices.ObjectId(reprId.AsOldId());
                }
            }
            // The array length equals the model id count, so this branch runs whenever the filter
            // found at least one object, even if none could be opened.
            if (acadIds.Count() > 0)
            {
                // Selection errors are ignored. The transaction is still committed and the lock
                // released.
                try { Autodesk.AutoCAD.Internal.Utils.SelectObjects(acadIds); }
                catch { }
                tr.Commit();
                // The Advance Steel lock is released before the AutoCAD document lock is taken.
                DocumentManager.UnlockCurrentDocument();

                var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                var docLock = doc.LockDocument();
                using (Autodesk.AutoCAD.DatabaseServices.Transaction Tx = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase
                         .TransactionManager.StartTransaction())
                {
                    // SendStringToExecute only queues the command, with echo on. It runs after
                    // this command method returns, not inside the transaction that surrounds it.
                    doc.SendStringToExecute("._AstM4SwitchReprMode OFF\n", false, false, true);
                    Tx.Commit();
                }
                docLock.Dispose();
                return;
            }
            tr.Commit();
            DocumentManager.UnlockCurrentDocument();
        }
    }
}
