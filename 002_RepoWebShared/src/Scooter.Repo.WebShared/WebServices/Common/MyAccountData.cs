/*
 * Serializable personal and document data for an account: name and address parts, the Pesel value,
 * phone, confirmation flag, Base64 document pictures, document details, Facebook and Google
 * connection flags, and rental eligibility with a description.
 */
using System;
using System.Runtime.Serialization;

namespace Scooter.Repo.WebShared.WebServices.Common
{
    [DataContract]
    public class MyAccountData
    {
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string PostCode { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string StreetName { get; set; }

        [DataMember]
        public string HouseNumber { get; set; }

        [DataMember]
        public string FlatNumber { get; set; }

        [DataMember]
        public string Pesel { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public bool AccountIsConfirmed { get; set; }

        /// <summary>
        /// Document pictures travel as Base64 text, so each one is about a third larger than its
        /// raw bytes.
        /// </summary>
        [DataMember]
        public string DocumentBase64picture { get; set; }

        [DataMember]
        public string DocumentBase64pictureReverse { get; set; }

        /// <summary>
        /// Nothing in this class ties PictureCount to how many of the two picture strings are set.
        /// </summary>
        [DataMember]
        public int PictureCount { get; set; }

        [DataMember]
        public string DocumentNumber { get; set; }

        [DataMember]
        public string PermissionCategory { get; set; }

        /// <summary>
        /// Nullable, so a missing expiry date arrives as null rather than DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? DocumentExpirationDate { get; set; }

        [DataMember]
        public bool ConnectedWithFacebook { get; set; }
        [DataMember]
        public bool ConnectedWithGoogle { get; set; }

        [DataMember]
        public bool CanRentBikeAndKickScooter { get; set; }

        [DataMember]
        public bool CanRentCarAndScooter { get; set; }

        [DataMember]
        public string CantRentBikeAndKickScooterDesc { get; set; }
    }
}
