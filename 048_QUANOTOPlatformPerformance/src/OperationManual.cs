/*
 * Holds the data for an operation manual: an ordered list of chapters, each an ordered list of
 * steps naming a module type and id, plus flags for fan and pump selection and whether the chapter
 * has been read. The copy constructors copy chapters and steps one by one, so flags on a copy can
 * change without touching the source. HasBeenRead is cleared either for every chapter or only for
 * chapters flagged to run again after fan selection. HasFansToSelect reports whether an unread
 * chapter still needs a fan.
 */
namespace QUANOTO.Platform.Performance;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Extension;

internal sealed class OperationChapter {
    internal List<OperationStep> Steps;
    internal bool HasFanToSelect;
    internal bool HasPumpToSelect;
    internal ModuleTypeEnum FanModuleType;
    internal FanScopeEnum FanScope;
    internal bool RunPerformanceAfterFanSelection;
    internal string Title;
    internal bool HasBeenRead;
    /// <summary>
    /// A new chapter starts with no fan or pump to select, FanModuleType Base, FanScope None and
    /// HasBeenRead false.
    /// </summary>
    internal OperationChapter(string title, bool runPerformanceAfterFanSelection = false) {
        Steps = [];
        FanModuleType = ModuleTypeEnum.Base;
        FanScope = FanScopeEnum.None;
        RunPerformanceAfterFanSelection = runPerformanceAfterFanSelection;
        Title = title;
    }
    internal OperationChapter(OperationChapter chapter) {
        // Each step is rebuilt through its copy constructor, so changing IsOn or FoundModule on
        // the copy leaves the source chapter's steps as they were.
        Steps = chapter.Steps.Select(s => new OperationStep(s)).ToList();
        HasFanToSelect = chapter.HasFanToSelect;
        FanModuleType = chapter.FanModuleType;
        HasPumpToSelect = chapter.HasPumpToSelect;
        FanScope = chapter.FanScope;
        RunPerformanceAfterFanSelection = chapter.RunPerformanceAfterFanSelection;
        Title = chapter.Title;
        HasBeenRead = chapter.HasBeenRead;
    }
    public override string ToString() {
        return $"Chapter: {Title}, Steps: {Steps.Count}, HasBeenRead: {HasBeenRead}";
    }
}

internal sealed class OperationManual {
    internal List<OperationChapter> Chapters;
    internal OperationManual() {
        Chapters = [];
    }
    internal OperationManual(OperationManual manual) {
        Chapters = manual.Chapters.Select(c => new OperationChapter(c)).ToList();
    }
    internal void ResetManual() {
        Chapters.ForEach(c => c.HasBeenRead = false);
    }
    /// <summary>
    /// Only chapters flagged RunPerformanceAfterFanSelection become unread again; all other
    /// chapters keep their read state.
    /// </summary>
    internal void ResetPostFanSelectionChapters() {
        Chapters.Where(c => c.RunPerformanceAfterFanSelection).ForEach(c => c.HasBeenRead = false);
    }
    /// <summary>
    /// True only when some chapter is both unread and has a fan to select; an empty manual, or one
    /// with every chapter read, gives false.
    /// </summary>
    internal bool HasFansToSelect() {
        return Chapters.Any(c =>
            !c.HasBeenRead &&
            c.HasFanToSelect
        );
    }
}

internal sealed class OperationStep {
    internal readonly ModuleTypeEnum ModuleType;
    internal readonly ModuleID ModuleId;

    internal bool IsOn;
    internal bool FoundModule;
    internal string ModuleFS;

    internal OperationStep(ModuleTypeEnum type, ModuleID id) {
        ModuleType = type;
        ModuleId = id;
    }

    internal OperationStep(OperationStep step) {
        this.ModuleType = step.ModuleType;
        this.ModuleId = step.ModuleId;
        this.IsOn = step.IsOn;
        this.FoundModule = step.FoundModule;
        this.ModuleFS = step.ModuleFS;
    }

    public override string ToString() {
        return $"Step: {ModuleType}, ModuleID: {ModuleId}";
    }
}

internal sealed class FanToSelect {
    internal readonly ModuleTypeEnum FanModuleType;
    internal bool HasBeenSelected;
    internal FanToSelect(ModuleTypeEnum type) {
        FanModuleType = type;
    }
    internal FanToSelect(FanToSelect fan) {
        this.FanModuleType = fan.FanModuleType;
        this.HasBeenSelected = fan.HasBeenSelected;
    }
}
