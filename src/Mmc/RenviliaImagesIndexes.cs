namespace Renvilia.Containers.Mmc
{
    /// <summary>
    ///   Positions of the images in the strips of StripContainer.
    /// </summary>
    public enum RenviliaImagesIndexes
    {
        AddServer = 5,
        RemoveServer = 6,
        Profiles = 17,
        Profile = 18
    }

    public enum AuxiliaryImageIndex
    {
        /// <summary>
        /// ProfileICon takes the Profiles position (17) and AddNewProfileIcon takes Profile (18).
        /// </summary>
        ProfileICon = RenviliaImagesIndexes.Profiles,
        AddNewProfileIcon = RenviliaImagesIndexes.Profile
    }
}
