/*
 * Checks that a grid row copies the values of its copyable fields and pastes them only into a row
 * of the same class. A row keeps its fields in Properties. The test field holds a bool and hands
 * it over through ICopyPasteFunctionality.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ViewModel;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class GridRowItemTests
    {
        /// <summary>A field whose value can be copied (the property-grid fields need PresentationCore, which Mono lacks).</summary>
        private class Field : BasePropertyViewModel, ICopyPasteFunctionality
        {
            public bool Value;

            public bool IsCopyValueEnabled => true;

            public object GetCopyPasteValue() => Value;

            public void SetCopyPasteValue(object value) => Value = (bool)value;
        }

        /// <summary>A row of a grid as the pages write them: its fields in Properties.</summary>
        private class Row : GridRowItemViewModel
        {
            public readonly Field Flag = new Field();

            public Row()
            {
                // Each Row gives its field the same id, FLAG.
                Flag.SetUniqueIdString("FLAG");
                Properties = new ObservableCollection<BasePropertyViewModel> { Flag };
            }
        }

        /// <summary>
        /// A row of another class, used to show that paste stays disabled for it.
        /// </summary>
        private class OtherRow : GridRowItemViewModel
        {
        }

        [Fact]
        public void CopiedRowValues_ArePastedIntoARowOfTheSameKindOnly()
        {
            var source = new Row();
            source.Flag.Value = true;
            var target = new Row();
            var other = new OtherRow();

            // The target rows are never given the source, so copying must keep the values where
            // other rows can reach them.
            source.CopyDataCommand.Execute(null);
            Assert.False(other.IsPasteDataCommandEnabled);
            Assert.True(target.IsPasteDataCommandEnabled);

            target.PasteDataCommand.Execute(null);
            Assert.True(target.Flag.Value);
            // Pasting sets the target's flag and marks the row as changed.
            Assert.True(target.DataChanged);
        }
    }
}
