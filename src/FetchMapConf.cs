using System;
using System.Collections.Generic;

namespace MapTo
{
    /// <summary>
    /// Settings of the map fetcher: the cache folder, the producer and the map and layer services.
    /// </summary>
    public class FetchMapConf
    {
        public String MapCacheDir { get; set; }
        public MapProducer.PRODUCERS MapProducer { get; set; }
        public Boolean AutoFetch { get; set; }
        public MapService.PIC_SERVICES CurrentMapService { get; set; }
        public List<MapService.LAYER_SERVICES> CurrentLayerServices { get; set; }
        public Dictionary<MapService.PIC_SERVICES, Dictionary<MapService.SERVICE_KEYS, String>> PicServices { get; set; }
        public Dictionary<MapService.LAYER_SERVICES, Dictionary<MapService.SERVICE_KEYS, String>> LayerServices { get; set; }

        /// <summary>
        /// The layer list is copied, so a copy of the settings has its own. The service
        /// dictionaries start empty.
        /// </summary>
        public FetchMapConf(String mapCacheDir, MapProducer.PRODUCERS producer, Boolean autoFetch, MapService.PIC_SERVICES currentMapService, List<MapService.LAYER_SERVICES> currentLayerServices)
        {
            MapCacheDir = mapCacheDir;
            MapProducer = producer;
            AutoFetch = autoFetch;
            CurrentMapService = currentMapService;
            CurrentLayerServices = new List<MapService.LAYER_SERVICES>(currentLayerServices);
            PicServices = new Dictionary<MapService.PIC_SERVICES, Dictionary<MapService.SERVICE_KEYS, String>>();
            LayerServices = new Dictionary<MapService.LAYER_SERVICES, Dictionary<MapService.SERVICE_KEYS, String>>();
        }
    }

    /// <summary>
    /// How tracks are drawn.
    /// </summary>
    public class TrackConf
    {
        public float Width { get; set; }
        public int Opacity { get; set; }
    }
}
