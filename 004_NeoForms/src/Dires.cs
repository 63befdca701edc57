/*
 * Builds the folder tree data for the folder picker. Drives lists the root of each ready drive of
 * an allowed type. Each Dires wraps one folder and reads its subfolders only when SubDires is
 * first read, then keeps that result. Drive roots are marked by blnIsDrive, which the picker uses
 * when matching paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;

namespace LanvoTor
{
    public class Drives
    {
        private ObservableCollection<Dires> _lstDrives = new ObservableCollection<Dires>();
        /// <summary>
        /// Unknown and NoRootDirectory drives are left out; the IsReady test below also drops
        /// drives without media, such as an empty optical drive.
        /// </summary>
        private List<DriveType> _lstdrivetypeAllowed = new List<DriveType>() { DriveType.Fixed, DriveType.Network, DriveType.Removable, DriveType.Ram, DriveType.CDRom };

        public Drives()
        {
            try
            {
                Dires _driveItem;
                // An exception at any point ends the listing silently, and only the drives added
                // before it stay in DriveList.
                foreach (DriveInfo _drive in DriveInfo.GetDrives())
                {
                    if (this._lstdrivetypeAllowed.Contains(_drive.DriveType) && _drive.IsReady)
                    {
                        _driveItem = new Dires(_drive);
                        this._lstDrives.Add(_driveItem);
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        public ObservableCollection<Dires> DriveList
        {
            get { return this._lstDrives; }
        }

    }

    public class Dires
    {
        internal const string PropertyName = "Dires";

        private DirectoryInfo directoryinfoSelf = null;

        /// <summary>
        /// For a drive root both Name and FullName are the root path, such as "C:\", which already
        /// ends in a backslash.
        /// </summary>
        public string DirName { get { return this.directoryinfoSelf.Name; } }
        public string FullName { get { return this.directoryinfoSelf.FullName; } }

        internal bool blnIsDrive { get; set; }

        internal Dires(DriveInfo driveinfo)
        {
            this.directoryinfoSelf = driveinfo.RootDirectory;
            this.blnIsDrive = true;
        }

        internal Dires(DirectoryInfo directoryinfo)
        {
            this.directoryinfoSelf = directoryinfo;
            this.blnIsDrive = false;
        }

        private ObservableCollection<Dires> lstdires = null;
        public ObservableCollection<Dires> SubDires
        {
            get
            {
                // Subfolders are listed once; later reads return the cached collection, so folders
                // created afterwards do not appear.
                if (this.lstdires != null)
                {
                    return this.lstdires;
                }

                this.lstdires = new ObservableCollection<Dires>();

                // A folder that cannot be read keeps an empty or partial list, and since that list
                // is cached it is never retried. Other exceptions from GetDirectories reach the
                // caller.
                try
                {
                    Dires _willLoadingItem;

                    foreach (DirectoryInfo _direto in this.directoryinfoSelf.GetDirectories())
                    {
                        _willLoadingItem = new Dires(_direto);
                        this.lstdires.Add(_willLoadingItem);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                }

                return this.lstdires;
            }
        }

        internal static readonly PropertyChangedEventArgs PropertyChangedArgs = new PropertyChangedEventArgs(PropertyName);
    }
}
