/*
 * Fills in the Approval change hooks so that each property assignment is passed to the
 * ActionLogBase members. Each Changing hook passes the property name, the value still in the field
 * and the incoming value to AddActionLog, and the matching Changed hook then calls CommitActionLog
 * with the same name. Save hands the current Id to SetObjectId and then calls
 * AddLogsToCurrentTransaction.
 */
using Irony.Parsing;

namespace ralmeVio.Data.Entities
{
    public partial class Approval
    {
        
        /// <summary>
        /// The id is handed over before the logs are added; if this runs before the generated key
        /// has been read back, Id is still 0 and that is what SetObjectId receives.
        /// </summary>
        internal void Save()
        {
            this.SetObjectId(this.Id);
            this.AddLogsToCurrentTransaction();
        }

        partial void OnIdChanging(int value)
        {
            // Id still holds the old value because the setter calls this hook before writing the
            // field; changing 5 to 7 passes 5 and then 7.
            AddActionLog("Id", Id, value);
        }

        partial void OnIdChanged()
        {
            // Reached only after the write, and only for a real change, since the setter's
            // equality check skips both hooks otherwise.
            CommitActionLog("Id");
        }

        partial void OnBoardHealthApprovedChanging(string value)
        {
            // The same name literal is passed to the paired CommitActionLog call, so renaming a
            // property means changing both strings together.
            AddActionLog("BoardHealthApproved", BoardHealthApproved, value);
        }

        partial void OnBoardHealthApprovedChanged()
        {
            CommitActionLog("BoardHealthApproved");
        }

        partial void OnPlanningBoardApprovedChanging(string value)
        {
            AddActionLog("PlanningBoardApproved", PlanningBoardApproved, value);
        }

        partial void OnPlanningBoardApprovedChanged()
        {
            CommitActionLog("PlanningBoardApproved");
        }

        partial void OnGovernmentApprovalPendingChanging(string value)
        {
            AddActionLog("GovernmentApprovalPending", GovernmentApprovalPending, value);
        }

        partial void OnGovernmentApprovalPendingChanged()
        {
            CommitActionLog("GovernmentApprovalPending");
        }

        partial void OnOtherApprovalNecessaryChanging(string value)
        {
            AddActionLog("OtherApprovalNecessary", OtherApprovalNecessary, value);
        }

        partial void OnOtherApprovalNecessaryChanged()
        {
            CommitActionLog("OtherApprovalNecessary");
        }

        partial void OnBuildingPermitChanging(string value)
        {
            AddActionLog("BuildingPermit", BuildingPermit, value);
        }

        partial void OnBuildingPermitChanged()
        {
            CommitActionLog("BuildingPermit");
        }

        partial void OnSpecialConditionsChanging(string value)
        {
            AddActionLog("SpecialConditions", SpecialConditions, value);
        }

        partial void OnSpecialConditionsChanged()
        {
            CommitActionLog("SpecialConditions");
        }

        partial void OnVarianceNeededChanging(string value)
        {
            AddActionLog("VarianceNeeded", VarianceNeeded, value);
        }

        partial void OnVarianceNeededChanged()
        {
            CommitActionLog("VarianceNeeded");
        }

        partial void OnSurveyChanging(string value)
        {
            AddActionLog("Survey", Survey, value);
        }

        partial void OnSurveyChanged()
        {
            CommitActionLog("Survey");
        }
    }
}
