/*
 * Describes a map service that is built either from a picture-service key or from a layer-service
 * key, each with a settings dictionary keyed by SERVICE_KEYS. It also pairs a producer value with
 * a description. Each MapService constructor sets only one key and dictionary pair. The other pair
 * keeps its defaults: the first enum member and a null dictionary.
 */
using System;
using System.Collections.Generic;

namespace MapTo
{
    public class MapService
    {
        public enum PIC_SERVICES
        {
            BACKGROUND,
            TERRAIN,
            HILLSHADE,
            ORTO
        };

        public enum LAYER_SERVICES
        {
            KIINTEISTOTUNNUKSET,
            KIINTEISTOJAOTUS,
            RAKENNUKSET,
            MAANKAYTTO,
            MAANPEITE,
            HYDROGRAFIA,
            KORKEUS,
            PAIKANNIMET,
            OSOITTEET,
            LIIKENNEVERKOT,
            KUNTARAJAT,
            KUNTATUNNUKSET,
            HALLINNYKSIKOT,
            TM35LEHTIJAKO
        };

        public enum SERVICE_KEYS
        {
            PATH,
            LAYER,
            ID,
            EXT
        }

        public Dictionary<SERVICE_KEYS, string> PicServices { get; set; }
        public Dictionary<SERVICE_KEYS, string> LayerServices { get; set; }
        public PIC_SERVICES MapServiceKey { get; set; }
        public LAYER_SERVICES LayerServiceKey { get; set; }

        public string MapServiceName
        {
            get
            {
                // Lowercases the whole enum name, then capitalises its first letter, so HILLSHADE
                // becomes "Hillshade". When built with the layer constructor, this yields
                // "Background".
                string s = MapServiceKey.ToString().ToLower();
                return Char.ToUpper(s[0]) + s.Substring(1);
            }
        }

        public string LayerServiceName
        {
            get
            {
                // TM35LEHTIJAKO becomes "Tm35lehtijako", because only the first character is
                // uppercased.
                string s = LayerServiceKey.ToString().ToLower();
                return Char.ToUpper(s[0]) + s.Substring(1);
            }
        }

        /// <summary>
        /// Stores the caller's dictionary reference, not a copy, so later changes to it show here.
        /// LayerServices stays null.
        /// </summary>
        public MapService(PIC_SERVICES p_mapServiceKey, Dictionary<SERVICE_KEYS, string> p_mapService)
        {
            MapServiceKey = p_mapServiceKey;
            PicServices = p_mapService;
        }

        /// <summary>
        /// PicServices stays null and MapServiceKey stays BACKGROUND.
        /// </summary>
        public MapService(LAYER_SERVICES p_layerServiceKey, Dictionary<SERVICE_KEYS, string> p_mapService)
        {
            LayerServiceKey = p_layerServiceKey;
            LayerServices = p_mapService;
        }
    }

    public class MapProducer
    {
        public enum PRODUCERS
        {
            na,
            pti
        }

        PRODUCERS producer;
        string description;

        public PRODUCERS Producer
        {
            get { return producer; }
            set { producer = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Stores both values as given, with no checks.
        /// </summary>
        public MapProducer(PRODUCERS p_val, string p_desc)
        {
            producer = p_val;
            description = p_desc;
        }
    }
}
