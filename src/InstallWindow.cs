/*
 * Builds a fixed-size modal WPF window in code that asks for an installation folder and hands it
 * back to the caller. The text box starts at a folder under Program Files, and the browse dialog
 * can overwrite it. The install handler accepts only a fully qualified path that is not an
 * existing file. It stores the normalized path in SelectedDirectory and sets DialogResult to true;
 * otherwise the error message is shown in the status line and the window stays open.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AscInstaller;

public sealed class InstallWindow : Window
{
    /// <summary>
    /// Stays null until install succeeds; a folder that does not exist yet is accepted, since only
    /// existing files are rejected.
    /// </summary>
    public string? SelectedDirectory { get; private set; }

    public InstallWindow()
    {
        Title = "Installation d’Aetherion Space Craft";
        Width = 680;
        Height = 320;
        ResizeMode = ResizeMode.NoResize;
        WindowStartupLocation = WindowStartupLocation.CenterScreen;
        Background = new SolidColorBrush(Color.FromRgb(12, 22, 35));
        Foreground = Brushes.White;

        var panel = new StackPanel { Margin = new Thickness(28) };
        Content = panel;

        panel.Children.Add(new TextBlock
        {
            Text = "Installer le launcher",
            FontSize = 26,
            FontWeight = FontWeights.Bold
        });

        panel.Children.Add(new TextBlock
        {
            Text = "Choisissez le dossier d’installation.",
            Margin = new Thickness(0, 16, 0, 10)
        });

        var folder = new TextBox
        {
            Name = "InstallDirectory",
            Text = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                "Aetherion Space Craft"),
            Padding = new Thickness(8)
        };

        var browse = new Button
        {
            Content = "Parcourir…",
            Margin = new Thickness(10, 0, 0, 0),
            Padding = new Thickness(12, 8, 12, 8)
        };

        var row = new DockPanel();
        // Browse is docked right and added before the text box, so the last child, the text box,
        // fills the remaining width.
        DockPanel.SetDock(browse, Dock.Right);
        row.Children.Add(browse);
        row.Children.Add(folder);
        panel.Children.Add(row);

        browse.Click += (_, _) =>
        {
            var dialog = new Microsoft.Win32.OpenFolderDialog
            {
                Title = "Dossier d’installation du launcher",
                InitialDirectory = Directory.Exists(folder.Text)
                    ? folder.Text
                    : Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
            };

            // ShowDialog returns a nullable bool, so false and null are both treated as a
            // cancelled choice.
            if (dialog.ShowDialog(this) == true)
            {
                folder.Text = dialog.FolderName;
            }
        };

        var status = new TextBlock
        {
            TextWrapping = TextWrapping.Wrap,
            Margin = new Thickness(0, 12, 0, 12),
            Foreground = Brushes.Salmon
        };
        panel.Children.Add(status);

        var actions = new StackPanel
        {
            Orientation = Orientation.Horizontal,
            HorizontalAlignment = HorizontalAlignment.Right
        };

        var cancel = new Button
        {
            Content = "Annuler",
            Padding = new Thickness(20, 10, 20, 10),
            Margin = new Thickness(0, 0, 10, 0),
            IsCancel = true
        };

        var install = new Button
        {
            Content = "Installer",
            Padding = new Thickness(24, 10, 24, 10),
            IsDefault = true
        };

        cancel.Click += (_, _) => DialogResult = false;
        install.Click += (_, _) =>
        {
            try
            {
                // A relative path like "Games\ASC" or a drive-relative one like "C:Games" is
                // rejected; surrounding spaces are trimmed first.
                if (!Path.IsPathFullyQualified(folder.Text.Trim()))
                {
                    throw new IOException("Choisissez un chemin de dossier complet.");
                }

                // GetFullPath collapses segments, so "C:\A\..\B" becomes "C:\B".
                var selected = Path.GetFullPath(folder.Text.Trim());
                if (File.Exists(selected))
                {
                    throw new IOException("Le chemin choisi désigne un fichier.");
                }

                SelectedDirectory = selected;
                DialogResult = true;
            }
            catch (Exception exception)
            {
                // Also shows messages from exceptions thrown by GetFullPath, such as those for
                // invalid path characters.
                status.Text = exception.Message;
            }
        };

        actions.Children.Add(cancel);
        actions.Children.Add(install);
        panel.Children.Add(actions);
    }
}
