/*
 * Reads an XML product data file whose root element is "zopf" into an object graph, but only after
 * checking its embedded XML signature. ReadValtarelFile first calls verifyValtarelSignature, which
 * builds an RSA public key from built-in parameters and passes it to VerifyXmlSignature. Any
 * exception during that check becomes a false result, and false makes ReadValtarelFile throw
 * IncorrectFileException. Only a verified file is opened again and deserialized with XmlSerializer
 * into ValtarelFile and the product, image and technical data classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Xml.Serialization;

namespace EULumdatReader.VALTAREL
{
	/// <summary>
	/// Nullable numeric properties stay null when their element is absent, so a missing value can
	/// be told apart from an explicit zero.
	/// </summary>
	public class TechnicalData
	{
        public double? TotPower { get; set; }
        public double? TotStandbyPower { get; set; }
        public double? TotLambda { get; set; }
        public string TotCelmaEEI { get; set; }
        public double? TotLumFlux { get; set; }
        public double? TotLampFlux { get; set; }
        public double? LuminaireEfficacy { get; set; }
        public double? LOR { get; set; }
        public double? DLOR { get; set; }
        public double? ULOR { get; set; }
        public string UGRtransversal { get; set; }
        public string UGRaxial { get; set; }
        public double? CRI { get; set; }
        public double? ChromaticityTolerance { get; set; }
        public MountingType MountingType { get; set; }
        public double? Length { get; set; }
        public double? Width { get; set; }
        public double? Height { get; set; }
        public double? Weight { get; set; }
        public MaintenanceClass MaintenanceClass { get; set; }
        public Certificates Certificate { get; set; }
	}

	/// <summary>
	/// Serves both for product images and drawings and, through Product, for the manufacturer logo.
	/// </summary>
	public class Image
	{
		public string Type { get; set; }
		public bool? Default { get; set; }
		public string ContentType { get; set; }
		public string File { get; set; }
		public string Bindata { get; set; }
	}

	public class ProductPath
	{
		public string GroupID { get; set; }
		public string Level1 { get; set; }
		public string Level2 { get; set; }
		public string Level3 { get; set; }
		public string Level4 { get; set; }
	}

	public class ManufacturerLogo
	{
		public string ContentType { get; set; }
		public string File { get; set; }
		public string Bindata { get; set; }
	}

	public class Product
	{
        /// <summary>
        /// The id is read from an attribute of the Product element, while every other property
        /// comes from a child element of the same name.
        /// </summary>
        [XmlAttribute]
		public long id { get; set; }
		public Nullable<string> ProductName { get; set; }
		public string ProductOrderNo { get; set; }
		public string ProductEanNo { get; set; }
		public string ProductCatNo { get; set; }
		public string ProductArtType { get; set; }
		public bool? ProductIsLuminaire { get; set; }
		public bool? ProductIsMultipleLeo { get; set; }
		public bool? ProductIsSet { get; set; }
		public double? ProductClearance { get; set; }
		public double? ProductGuarantee { get; set; }
		public Nullable<string> ProductManufacturer { get; set; }
		public Image ProductManufacturerLogo { get; set; }
		public string ProductDesignation { get; set; }
		public ProductPath ProductPath { get; set; }
		public Nullable<string> ProductDescription { get; set; }
        /// <summary>
        /// With XmlSerializer's default mapping, each list is a wrapper element whose items are
        /// child elements named after the item type.
        /// </summary>
        public List<string> GroupText { get; set; }
        public List<Image> Images { get; set; }
        public List<Image> Drawings { get; set; }
        public List<BaseProduct> ProductConfiguration { get; set; }
		public TechnicalData ProductTechnicalData { get; set; }
        public List<OperatingMode> OperatingModes { get; set; }
	}

	/// <summary>
	/// Deserialization expects the root element to be named "zopf", and the attributes below are
	/// read from that element.
	/// </summary>
	[XmlRoot("zopf")]
	public class ValtarelFile
	{
		[XmlAttribute]
		public string version { get; set; }
		[XmlAttribute]
		public string type { get; set; }
		[XmlAttribute]
		public string creationDate { get; set; }
		[XmlAttribute]
		public string lang { get; set; }
		[XmlAttribute]
		public string portfolio { get; set; }
		[XmlAttribute]
		public string domain { get; set; }
		[XmlAttribute]
		public string status { get; set; }
		public List<Product> Products { get; set; }
	    public List<ElectricCircuit> ElectricCircuits { get; set; }
	    public List<Photometry> Photometries { get; set; }
	    public List<DimmingCharacteristic> DimmingCharacteristics { get; set; }

        /// <summary>
        /// Throws CryptographicException when there is no Signature element or more than one.
        /// Otherwise it returns the signature check result.
        /// </summary>
        private static bool VerifyXmlSignature(string zopfDocumentPath, RSA Key) 
        { 
            XmlDocument xmlDocument = new XmlDocument();
            // Whitespace is kept because the signed digests cover the document exactly as stored,
            // and normalizing it could make a valid signature fail.
            xmlDocument.PreserveWhitespace = true;
            // Without a resolver, loading does not fetch external DTDs or entities.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(zopfDocumentPath);
            
            if (xmlDocument == null) 
                throw new ArgumentException("Doc"); 
            
            if (Key == null) 
                throw new ArgumentException("Key"); 
            
            
            // Find the "Signature" node and create a new 
            // XmlNodeList object. 
            SignedXml signedXml = new SignedXml(xmlDocument);
            // Matches Signature elements by name anywhere in the document, so a nested signature
            // also counts toward the one-signature limit.
            XmlNodeList nodeList = xmlDocument.GetElementsByTagName("Signature"); 


            // Throw an exception if no signature was found. 
            if (nodeList.Count <= 0) 
            { 
	            throw new CryptographicException("Verification failed: No Signature was found in the document."); 
            } 
            
            // If more than one signature was found for the document, throw an exception.
	        if (nodeList.Count >= 2) 
	        { 
		        throw new CryptographicException("Verification failed: More that one signature was found for the document.");
            } 


            // Load the first <signature> node. 
            signedXml.LoadXml((XmlElement)nodeList[0]); 

            // Check the signature and return the result. 
            return signedXml.CheckSignature(Key); 
        } 
        
        /// <summary>
        /// Every failure maps to false, including a missing file, malformed XML, a missing or
        /// duplicated signature, or a bad key import.
        /// </summary>
        private static bool verifyValtarelSignature(string zopfDocumentPath)
        {
	        try
	        {
		        using (RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider())
		        {
			        byte[] Modulus = Convert.FromBase64String("vxQYPpKpkg8gKrfAc/2CNa3ysW2PDSjVAjJVrWjNw1i3TVTi0p2OruUe9lsEkQ6F52KzkGlYRiAT1tY3MKMNzBhcXeh2TN07Xl59xSfno8LT6BpBXv4YWiZknomVPyeSg8v+ASTW/Va353OhXfUKJ5DV1YebWsnWCULhwnU0QpO5bxxjJJRdOf4yntAA+tBGLernqYUzz//RPfRIC9U76GoxXpHP2O2/3P+iWrSGrEmJmNL3zwCNUmtLUPrnAmvudzKNa34HaosWLjYgedCrIXfvHEq2qZzdWVc06FbGvUGf89oBmjG3e+6JkNZtMu6frPRm0MHYa9utTJhy6kbalQ==");
			        byte[] Exponent = Convert.FromBase64String("AQAB");
			        // Only the public modulus and exponent are imported, so this provider can
			        // verify signatures but cannot create them.
			        rsaProvider.ImportParameters(new RSAParameters {Modulus = Modulus, Exponent = Exponent});
			        return VerifyXmlSignature(zopfDocumentPath, rsaProvider);
		        }
	        }
	        catch
	        {
		        return false;
	        }
        }

		/// <summary>
		/// Verification must come first, because a failed check throws before any content is
		/// deserialized.
		/// </summary>
		public static ValtarelFile ReadValtarelFile(string filepath)
		{
			if (!verifyValtarelSignature(filepath))
				throw new IncorrectFileException("VALTAREL signature verification failed.");
			using (StreamReader reader = new StreamReader(File.OpenRead(filepath)))
			using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { XmlResolver = null }))
			{
				var xmlser = new XmlSerializer(typeof(ValtarelFile));
				return xmlser.Deserialize(xmlReader) as ValtarelFile;
			}
		}
	}
}
