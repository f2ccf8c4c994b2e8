/*
 * Subclass of the entry dialog that only renames itself and fills the boxes when the form loads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The entry dialog on an existing row: it opens showing the row's current values.
/// </summary>
public sealed class DerivedEntryForm : DataEntryForm
{
    private IContainer components;

    public DerivedEntryForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Runs after the base constructor has built the controls, so it only renames the form and
    /// hooks Load.
    /// </summary>
    private void InitializeComponent()
    {
        Name = "DerivedEntryForm";
        Text = "Edit entry";
        Load += new EventHandler(OnFormLoad);
    }

    private void OnFormLoad(object o, EventArgs args)
    {
        TextBox[] boxes = GetBoxes();
        for (int i = 0; i < boxes.Length; i++)
        {
            // This runs on Load, so SetRow must come before ShowDialog. DBNull cells show as empty
            // text.
            boxes[i].Text = Row[Columns[i].ToString()].ToString();
        }
    }
}
