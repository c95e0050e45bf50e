// Stand-in for the BrariVan Technician Client host framework (BrariVan.Application.Framework.WinForms): guided tasks (steps shown in a balloon beside the control the user works with).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BrariVan.Core.Localization;

namespace BrariVan.Application.Framework.WinForms
{
    public enum AnchorPosition { TopCenter }

    public enum BeakPosition { Bottom }

    /// <summary>Where a step's balloon points: a point of a control (plus an offset), the beak on one side of the balloon.</summary>
    public class BalloonDescriptor
    {
        public BalloonDescriptor(Control control, AnchorPosition anchor, Point offset, BeakPosition beak)
        {
            Control = control;
            Anchor = anchor;
            Offset = offset;
            Beak = beak;
        }

        public Control Control { get; private set; }
        public AnchorPosition Anchor { get; private set; }
        public Point Offset { get; private set; }
        public BeakPosition Beak { get; private set; }
    }

    /// <summary>What a window or panel does for the steps of a guided task that take place in it.</summary>
    public interface IGuidedStepHost
    {
        /// <summary>Does the step for the user.</summary>
        void PerformStep(GuidedStep guidedStep);
        /// <summary>The step begins: hook what the user will do; where the balloon points.</summary>
        BalloonDescriptor RegisterStepHandlers(GuidedStep guidedStep);
        /// <summary>The step ends: unhook; the host of the next step.</summary>
        IGuidedStepHost UnregisterStepHandlers(GuidedStep guidedStep);
    }

    /// <summary>A step of a guided task; its texts are labels (caption, description, instructions) by metadata id.</summary>
    public class GuidedStep
    {
        private int _captionMetadataId;
        private int _descriptionMetadataId;
        private int _instructionsMetadataId;

        public GuidedStep(string name, int captionMetadataId, int descriptionMetadataId, int instructionsMetadataId)
        {
            Name = name;
            _captionMetadataId = captionMetadataId;
            _descriptionMetadataId = descriptionMetadataId;
            _instructionsMetadataId = instructionsMetadataId;
        }

        public string Name { get; private set; }
        /// <summary>The task's name and the step's: "ViewDashboard.SelectHelpDeskFromMenu".</summary>
        public string FullName { get { return ParentTask == null ? Name : ParentTask.Name + "." + Name; } }
        public GuidedTask ParentTask { get; internal set; }
        /// <summary>Whatever the step's host keeps with the step while it runs.</summary>
        public object Context { get; set; }
        public int CaptionMetadataId { get { return _captionMetadataId; } set { Set(ref _captionMetadataId, value); } }
        public int DescriptionMetadataId { get { return _descriptionMetadataId; } set { Set(ref _descriptionMetadataId, value); } }
        public int InstructionsMetadataId { get { return _instructionsMetadataId; } set { Set(ref _instructionsMetadataId, value); } }

        public string Caption { get { return Text(_captionMetadataId); } }
        public string Description { get { return Text(_descriptionMetadataId); } }
        public string Instructions { get { return Text(_instructionsMetadataId); } }

        /// <summary>Raised when a text of the step changes.</summary>
        public event EventHandler Changed;

        private void Set(ref int field, int value)
        {
            if (field == value) return;
            field = value;
            EventHandler handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private static string Text(int metadataId)
        {
            return metadataId > 0 ? Localization.GetDefaultLocalizer().GetLabelLocalized(metadataId, string.Empty) : string.Empty;
        }
    }

    public class GuidedStepCollection : List<GuidedStep>
    {
        public GuidedStep this[string name]
        {
            get { return Find(step => step.Name == name); }
        }
    }

    /// <summary>A guided task: named steps the user goes through in order, in a module's explorer.</summary>
    public class GuidedTask : ICloneable
    {
        private readonly GuidedStepCollection _steps = new GuidedStepCollection();

        public GuidedTask(string name, int captionMetadataId, string moduleName)
        {
            Name = name;
            CaptionMetadataId = captionMetadataId;
            ModuleName = moduleName;
        }

        public string Name { get; private set; }
        public int CaptionMetadataId { get; private set; }
        /// <summary>The module whose explorer the task starts in.</summary>
        public string ModuleName { get; private set; }
        public GuidedStepCollection Steps { get { return _steps; } }

        public void AddStep(GuidedStep step)
        {
            step.ParentTask = this;
            _steps.Add(step);
        }

        /// <summary>A copy of the task with copies of its steps.</summary>
        public object Clone()
        {
            GuidedTask clone = new GuidedTask(Name, CaptionMetadataId, ModuleName);
            foreach (GuidedStep step in _steps)
                clone.AddStep(new GuidedStep(step.Name, step.CaptionMetadataId, step.DescriptionMetadataId, step.InstructionsMetadataId));
            return clone;
        }
    }

    /// <summary>
    /// Runs one guided task at a time: each step is registered with its host (which shows where the balloon points),
    /// completed steps are unregistered and the next step goes to the host the last one named. The balloon shows
    /// the current step's texts beside its control while the control is on the screen.
    /// </summary>
    public class GuidedTaskManager
    {
        private static readonly GuidedTaskManager _instance = new GuidedTaskManager();
        private readonly List<GuidedTask> _tasks = new List<GuidedTask>();
        private GuidedTask _task;
        private int _stepIndex = -1;
        private IGuidedStepHost _host;
        private BalloonDescriptor _balloonDescriptor;
        private GuidedStepBalloon _balloon;

        public static GuidedTaskManager Instance { get { return _instance; } }

        /// <summary>The tasks the host offers (its Help menu).</summary>
        public List<GuidedTask> Tasks { get { return _tasks; } }
        public GuidedStep CurrentStep { get { return _task == null ? null : _task.Steps[_stepIndex]; } }
        public BalloonDescriptor CurrentBalloon { get { return _balloonDescriptor; } }

        /// <summary>Raised when a task starts, moves to another step, its step's texts change, or it ends.</summary>
        public event EventHandler CurrentStepChanged;

        /// <summary>Starts a copy of the task at its first step, in the host given.</summary>
        public void StartTask(GuidedTask task, IGuidedStepHost host)
        {
            CancelCurrentTask();
            if (task == null || host == null || task.Steps.Count == 0) return;
            _task = (GuidedTask)task.Clone();
            _host = host;
            BeginStep(0);
        }

        /// <summary>The current step is done: the next one begins in the host the step's host names, or the task ends.</summary>
        public void CompleteCurrentStep()
        {
            GuidedStep step = CurrentStep;
            if (step == null) return;
            EndStep(step);
            IGuidedStepHost next = _host.UnregisterStepHandlers(step);
            if (_stepIndex + 1 < _task.Steps.Count && next != null)
            {
                _host = next;
                BeginStep(_stepIndex + 1);
            }
            else
            {
                EndTask();
            }
        }

        public void CancelCurrentTask()
        {
            GuidedStep step = CurrentStep;
            if (step == null) return;
            EndStep(step);
            _host.UnregisterStepHandlers(step);
            EndTask();
        }

        private void BeginStep(int index)
        {
            _stepIndex = index;
            GuidedStep step = CurrentStep;
            step.Changed += StepChanged;
            _balloonDescriptor = _host.RegisterStepHandlers(step);
            ShowBalloon();
            RaiseCurrentStepChanged();
        }

        private void EndStep(GuidedStep step)
        {
            step.Changed -= StepChanged;
            _balloonDescriptor = null;
        }

        private void EndTask()
        {
            _task = null;
            _stepIndex = -1;
            _host = null;
            _balloonDescriptor = null;
            if (_balloon != null) _balloon.Dispose();
            _balloon = null;
            RaiseCurrentStepChanged();
        }

        private void StepChanged(object sender, EventArgs e)
        {
            ShowBalloon();
            RaiseCurrentStepChanged();
        }

        private void ShowBalloon()
        {
            Control control = _balloonDescriptor == null ? null : _balloonDescriptor.Control;
            Form form = control == null ? null : control.FindForm();
            if (form == null || !form.Visible || !control.Visible)
            {
                if (_balloon != null) _balloon.Hide();
                return;
            }
            if (_balloon == null || _balloon.IsDisposed) _balloon = new GuidedStepBalloon(this);
            _balloon.ShowStep(CurrentStep, _balloonDescriptor, form);
        }

        private void RaiseCurrentStepChanged()
        {
            EventHandler handler = CurrentStepChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>The balloon of the current step: caption, description and instructions, with its beak on the control.</summary>
    internal sealed class GuidedStepBalloon : Form
    {
        private const int BeakHeight = 14;
        private readonly Label _caption = new Label();
        private readonly Label _text = new Label();
        private readonly LinkLabel _cancel = new LinkLabel();

        public GuidedStepBalloon(GuidedTaskManager manager)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            Padding = new Padding(8, 6, 8, 6 + BeakHeight);
            _caption.Font = new Font(Font, FontStyle.Bold);
            _caption.AutoSize = false;
            _caption.Dock = DockStyle.Top;
            _caption.Height = 18;
            _text.Dock = DockStyle.Fill;
            _cancel.Text = "Cancel task";
            _cancel.Dock = DockStyle.Bottom;
            _cancel.Height = 18;
            _cancel.LinkClicked += delegate { manager.CancelCurrentTask(); };
            Controls.Add(_text);
            Controls.Add(_cancel);
            Controls.Add(_caption);
            Width = 300;
        }

        protected override bool ShowWithoutActivation { get { return true; } }

        public void ShowStep(GuidedStep step, BalloonDescriptor descriptor, Form owner)
        {
            _caption.Text = step.Caption;
            _text.Text = step.Description + (step.Instructions.Length > 0 ? Environment.NewLine + Environment.NewLine + step.Instructions : string.Empty);
            Size textSize = TextRenderer.MeasureText(_text.Text, _text.Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            Height = Padding.Vertical + _caption.Height + textSize.Height + _cancel.Height + 6;

            // Above the control's top center, the beak pointing down at it; below the control when there is no room above.
            Control control = descriptor.Control;
            Point anchor = control.PointToScreen(new Point(control.Width / 2 + descriptor.Offset.X, descriptor.Offset.Y));
            bool below = anchor.Y - Height < Screen.FromControl(control).WorkingArea.Top;
            if (below) anchor = control.PointToScreen(new Point(control.Width / 2 + descriptor.Offset.X, control.Height + descriptor.Offset.Y));
            Padding = below ? new Padding(8, 6 + BeakHeight, 8, 6) : new Padding(8, 6, 8, 6 + BeakHeight);
            Location = new Point(anchor.X - Width / 2, below ? anchor.Y : anchor.Y - Height);
            Region = BalloonRegion(Size, below);
            if (!Visible) Show(owner);
            Invalidate(true);
        }

        /// <summary>A rectangle with a beak at the middle of its bottom side pointing down (or of its top side pointing up).</summary>
        private static Region BalloonRegion(Size size, bool beakOnTop)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                int middle = size.Width / 2;
                int top = beakOnTop ? BeakHeight : 0;
                int bottom = beakOnTop ? size.Height : size.Height - BeakHeight;
                path.AddPolygon(beakOnTop
                    ? new[]
                    {
                        new Point(0, top), new Point(middle - BeakHeight, top), new Point(middle, 0), new Point(middle + BeakHeight, top),
                        new Point(size.Width, top), new Point(size.Width, bottom), new Point(0, bottom)
                    }
                    : new[]
                    {
                        new Point(0, 0), new Point(size.Width, 0), new Point(size.Width, bottom),
                        new Point(middle + BeakHeight, bottom), new Point(middle, size.Height), new Point(middle - BeakHeight, bottom), new Point(0, bottom)
                    });
                return new Region(path);
            }
        }
    }
}
