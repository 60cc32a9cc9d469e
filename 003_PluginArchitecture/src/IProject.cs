/*
 * A project record in a study with two parallel naming sets, generic and specific, each with a
 * name, report name and description, plus an end date and a maximum life in years.
 */
using System;

namespace PluginArchitecture
{
    public interface IProject : IEditableObject
    {
        int ProjectID { get; set; }
        int StudyID { get; set; }
        string GenericProjectName { get; set; }
        string GenericProjectReportName { get; set; }
        string GenericProjectDescription { get; set; }
        string SpecificProjectName { get; set; }
        string SpecificProjectReportName { get; set; }
        string SpecificProjectDescription { get; set; }
        DateTime ProjectEndDate { get; set; }
        int MaxLifeYears { get; set; }
    }
}
