namespace Zasoby.Properties {
    public partial class Resources {

        public static System.Drawing.Bitmap door_32 {
            get {
                object obj = ResourceManager.GetObject("door_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap e_card_ok_32 {
            get {
                object obj = ResourceManager.GetObject("e_card_ok_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap electricalengineer_add_32 {
            get {
                object obj = ResourceManager.GetObject("electricalengineer_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap electricalengineer_clock_32 {
            get {
                object obj = ResourceManager.GetObject("electricalengineer_clock_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap electricalengineer_config_16 {
            get {
                object obj = ResourceManager.GetObject("electricalengineer_config_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap electricalengineer_config_32 {
            get {
                object obj = ResourceManager.GetObject("electricalengineer_config_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap electricalengineer_delete_32 {
            get {
                object obj = ResourceManager.GetObject("electricalengineer_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap electricalengineer_ok_32 {
            get {
                object obj = ResourceManager.GetObject("electricalengineer_ok_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap electricalengineer_reload_32 {
            get {
                object obj = ResourceManager.GetObject("electricalengineer_reload_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fenretor {
            get {
                object obj = ResourceManager.GetObject("fenretor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap encrypt_16 {
            get {
                object obj = ResourceManager.GetObject("encrypt_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap encrypt_32 {
            get {
                object obj = ResourceManager.GetObject("encrypt_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap encrypt_reload_16 {
            get {
                object obj = ResourceManager.GetObject("encrypt_reload_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap encrypt_reload_32 {
            get {
                object obj = ResourceManager.GetObject("encrypt_reload_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap energy_16 {
            get {
                object obj = ResourceManager.GetObject("energy_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap energy_32 {
            get {
                object obj = ResourceManager.GetObject("energy_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap erase_registry_16 {
            get {
                object obj = ResourceManager.GetObject("erase_registry_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap erase_registry_32 {
            get {
                object obj = ResourceManager.GetObject("erase_registry_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap erase_registry_add_16 {
            get {
                object obj = ResourceManager.GetObject("erase_registry_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap erase_registry_add_32 {
            get {
                object obj = ResourceManager.GetObject("erase_registry_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap events_16 {
            get {
                object obj = ResourceManager.GetObject("events_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap events_32 {
            get {
                object obj = ResourceManager.GetObject("events_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon exam_level_16 {
            get {
                object obj = ResourceManager.GetObject("exam_level_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Icon exam_level_32 {
            get {
                object obj = ResourceManager.GetObject("exam_level_32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap exclamation {
            get {
                object obj = ResourceManager.GetObject("exclamation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap export_database_ok_32 {
            get {
                object obj = ResourceManager.GetObject("export_database_ok_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_organizations_16 {
            get {
                object obj = ResourceManager.GetObject("external_organizations_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap external_organizations_32 {
            get {
                object obj = ResourceManager.GetObject("external_organizations_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap farmer_star_16 {
            get {
                object obj = ResourceManager.GetObject("farmer_star_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap farmer_star_32 {
            get {
                object obj = ResourceManager.GetObject("farmer_star_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fast_forward_48 {
            get {
                object obj = ResourceManager.GetObject("fast_forward_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fast_forward_add_32 {
            get {
                object obj = ResourceManager.GetObject("fast_forward_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fast_forward_add_48 {
            get {
                object obj = ResourceManager.GetObject("fast_forward_add_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap fast_forward_remove_32 {
            get {
                object obj = ResourceManager.GetObject("fast_forward_remove_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_sharing_16 {
            get {
                object obj = ResourceManager.GetObject("file_sharing_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_sharing_32 {
            get {
                object obj = ResourceManager.GetObject("file_sharing_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_sharing_add_16 {
            get {
                object obj = ResourceManager.GetObject("file_sharing_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_sharing_add_32 {
            get {
                object obj = ResourceManager.GetObject("file_sharing_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_sharing_reload_16 {
            get {
                object obj = ResourceManager.GetObject("file_sharing_reload_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap file_sharing_reload_32 {
            get {
                object obj = ResourceManager.GetObject("file_sharing_reload_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap files_search_32 {
            get {
                object obj = ResourceManager.GetObject("files_search_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap filter_data_48 {
            get {
                object obj = ResourceManager.GetObject("filter_data_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap filter_data_close_48 {
            get {
                object obj = ResourceManager.GetObject("filter_data_close_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap filter_data_delete_32 {
            get {
                object obj = ResourceManager.GetObject("filter_data_delete_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap filter_data_fav_32 {
            get {
                object obj = ResourceManager.GetObject("filter_data_fav_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap filter_data_zoom_48 {
            get {
                object obj = ResourceManager.GetObject("filter_data_zoom_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap finger {
            get {
                object obj = ResourceManager.GetObject("finger", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap first_48 {
            get {
                object obj = ResourceManager.GetObject("first_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_square_16 {
            get {
                object obj = ResourceManager.GetObject("flag_square_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_square_32 {
            get {
                object obj = ResourceManager.GetObject("flag_square_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_square_321 {
            get {
                object obj = ResourceManager.GetObject("flag_square_321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_square_48 {
            get {
                object obj = ResourceManager.GetObject("flag_square_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flag_square_481 {
            get {
                object obj = ResourceManager.GetObject("flag_square_481", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flood_mail_16 {
            get {
                object obj = ResourceManager.GetObject("flood_mail_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flood_mail_32 {
            get {
                object obj = ResourceManager.GetObject("flood_mail_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flooding_16 {
            get {
                object obj = ResourceManager.GetObject("flooding_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flooding_32 {
            get {
                object obj = ResourceManager.GetObject("flooding_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flux_diagram_add_32 {
            get {
                object obj = ResourceManager.GetObject("flux_diagram_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flux_diagram_add2_32 {
            get {
                object obj = ResourceManager.GetObject("flux_diagram_add2_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon flux_diagram_info_16 {
            get {
                object obj = ResourceManager.GetObject("flux_diagram_info_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Icon flux_diagram_info_32 {
            get {
                object obj = ResourceManager.GetObject("flux_diagram_info_32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap flux_diagram_remove_32 {
            get {
                object obj = ResourceManager.GetObject("flux_diagram_remove_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap focus_groups_config_16 {
            get {
                object obj = ResourceManager.GetObject("focus_groups_config_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap focus_groups_config_32 {
            get {
                object obj = ResourceManager.GetObject("focus_groups_config_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap food_16 {
            get {
                object obj = ResourceManager.GetObject("food_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap food_32 {
            get {
                object obj = ResourceManager.GetObject("food_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap foreign_language_help_16 {
            get {
                object obj = ResourceManager.GetObject("foreign_language_help_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap foreign_language_help_32 {
            get {
                object obj = ResourceManager.GetObject("foreign_language_help_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap forum_16 {
            get {
                object obj = ResourceManager.GetObject("forum_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap forum_32 {
            get {
                object obj = ResourceManager.GetObject("forum_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap forum_48 {
            get {
                object obj = ResourceManager.GetObject("forum_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap forum_info_16 {
            get {
                object obj = ResourceManager.GetObject("forum_info_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap forum_info_32 {
            get {
                object obj = ResourceManager.GetObject("forum_info_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap forum_reload_48 {
            get {
                object obj = ResourceManager.GetObject("forum_reload_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap forum_star_16 {
            get {
                object obj = ResourceManager.GetObject("forum_star_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap forum_star_32 {
            get {
                object obj = ResourceManager.GetObject("forum_star_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap frames_16 {
            get {
                object obj = ResourceManager.GetObject("frames_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap frames_32 {
            get {
                object obj = ResourceManager.GetObject("frames_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ftp_server_refresh_16 {
            get {
                object obj = ResourceManager.GetObject("ftp_server_refresh_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap ftp_server_refresh_32 {
            get {
                object obj = ResourceManager.GetObject("ftp_server_refresh_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gantt_chart_16 {
            get {
                object obj = ResourceManager.GetObject("gantt_chart_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gantt_chart_32 {
            get {
                object obj = ResourceManager.GetObject("gantt_chart_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gantt_chart_48 {
            get {
                object obj = ResourceManager.GetObject("gantt_chart_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gantt_chart_add_16 {
            get {
                object obj = ResourceManager.GetObject("gantt_chart_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gantt_chart_add_32 {
            get {
                object obj = ResourceManager.GetObject("gantt_chart_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gantt_chart_down_16 {
            get {
                object obj = ResourceManager.GetObject("gantt_chart_down_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gantt_chart_down_32 {
            get {
                object obj = ResourceManager.GetObject("gantt_chart_down_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gantt_chart_info_48 {
            get {
                object obj = ResourceManager.GetObject("gantt_chart_info_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geography_add_32 {
            get {
                object obj = ResourceManager.GetObject("geography_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geography_config_16 {
            get {
                object obj = ResourceManager.GetObject("geography_config_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geography_config_32 {
            get {
                object obj = ResourceManager.GetObject("geography_config_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geography_reload_32 {
            get {
                object obj = ResourceManager.GetObject("geography_reload_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geography_search_48 {
            get {
                object obj = ResourceManager.GetObject("geography_search_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geometry_16 {
            get {
                object obj = ResourceManager.GetObject("geometry_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geometry_32 {
            get {
                object obj = ResourceManager.GetObject("geometry_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geometry_48 {
            get {
                object obj = ResourceManager.GetObject("geometry_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geriatrics_16 {
            get {
                object obj = ResourceManager.GetObject("geriatrics_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap geriatrics_32 {
            get {
                object obj = ResourceManager.GetObject("geriatrics_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap gotowe {
            get {
                object obj = ResourceManager.GetObject("gotowe", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon graphic_report_reload_16 {
            get {
                object obj = ResourceManager.GetObject("graphic_report_reload_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Icon graphic_report_reload_32 {
            get {
                object obj = ResourceManager.GetObject("graphic_report_reload_32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap group_48 {
            get {
                object obj = ResourceManager.GetObject("group_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Icon group_data_16 {
            get {
                object obj = ResourceManager.GetObject("group_data_16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Icon group_data_32 {
            get {
                object obj = ResourceManager.GetObject("group_data_32", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static System.Drawing.Bitmap GUS {
            get {
                object obj = ResourceManager.GetObject("GUS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap help_16 {
            get {
                object obj = ResourceManager.GetObject("help_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap help_32 {
            get {
                object obj = ResourceManager.GetObject("help_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap high_connection_next_32 {
            get {
                object obj = ResourceManager.GetObject("high_connection_next_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap high_connection_save_32 {
            get {
                object obj = ResourceManager.GetObject("high_connection_save_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hijack_48 {
            get {
                object obj = ResourceManager.GetObject("hijack_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap homework_help_32 {
            get {
                object obj = ResourceManager.GetObject("homework_help_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hospital_bed_help_16 {
            get {
                object obj = ResourceManager.GetObject("hospital_bed_help_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hospital_bed_help_32 {
            get {
                object obj = ResourceManager.GetObject("hospital_bed_help_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hospital_clock_16 {
            get {
                object obj = ResourceManager.GetObject("hospital_clock_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hospital_clock_32 {
            get {
                object obj = ResourceManager.GetObject("hospital_clock_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap hospital_up_48 {
            get {
                object obj = ResourceManager.GetObject("hospital_up_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap house_add_48 {
            get {
                object obj = ResourceManager.GetObject("house_add_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap human_resources_config_16 {
            get {
                object obj = ResourceManager.GetObject("human_resources_config_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap human_resources_config_32 {
            get {
                object obj = ResourceManager.GetObject("human_resources_config_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap id_128 {
            get {
                object obj = ResourceManager.GetObject("id_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap id_1281 {
            get {
                object obj = ResourceManager.GetObject("id_1281", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap image_sequence_add_32 {
            get {
                object obj = ResourceManager.GetObject("image_sequence_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap industry_config_32 {
            get {
                object obj = ResourceManager.GetObject("industry_config_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap industry_search_32 {
            get {
                object obj = ResourceManager.GetObject("industry_search_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap info_16 {
            get {
                object obj = ResourceManager.GetObject("info_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap info_24 {
            get {
                object obj = ResourceManager.GetObject("info_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap info_32 {
            get {
                object obj = ResourceManager.GetObject("info_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap information {
            get {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap insert_table_back_16 {
            get {
                object obj = ResourceManager.GetObject("insert_table_back_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap insert_table_back_48 {
            get {
                object obj = ResourceManager.GetObject("insert_table_back_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap insert_table_ok_32 {
            get {
                object obj = ResourceManager.GetObject("insert_table_ok_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap insource_16 {
            get {
                object obj = ResourceManager.GetObject("insource_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap insource_32 {
            get {
                object obj = ResourceManager.GetObject("insource_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap insource_add_16 {
            get {
                object obj = ResourceManager.GetObject("insource_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap insource_add_32 {
            get {
                object obj = ResourceManager.GetObject("insource_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap privirel {
            get {
                object obj = ResourceManager.GetObject("privirel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_16 {
            get {
                object obj = ResourceManager.GetObject("inventory_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_16_zestaw {
            get {
                object obj = ResourceManager.GetObject("inventory_16_zestaw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_32_SN {
            get {
                object obj = ResourceManager.GetObject("inventory_32_SN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_32_zestaw {
            get {
                object obj = ResourceManager.GetObject("inventory_32_zestaw", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_add_16 {
            get {
                object obj = ResourceManager.GetObject("inventory_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_add_32 {
            get {
                object obj = ResourceManager.GetObject("inventory_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_next_16 {
            get {
                object obj = ResourceManager.GetObject("inventory_next_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_next_32 {
            get {
                object obj = ResourceManager.GetObject("inventory_next_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_ok_16 {
            get {
                object obj = ResourceManager.GetObject("inventory_ok_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_ok_161 {
            get {
                object obj = ResourceManager.GetObject("inventory_ok_161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_ok_32 {
            get {
                object obj = ResourceManager.GetObject("inventory_ok_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_ok_321 {
            get {
                object obj = ResourceManager.GetObject("inventory_ok_321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_zoom_16 {
            get {
                object obj = ResourceManager.GetObject("inventory_zoom_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap inventory_zoom_32 {
            get {
                object obj = ResourceManager.GetObject("inventory_zoom_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap invoice_16 {
            get {
                object obj = ResourceManager.GetObject("invoice_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap invoice_32 {
            get {
                object obj = ResourceManager.GetObject("invoice_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap invoice_add_16 {
            get {
                object obj = ResourceManager.GetObject("invoice_add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static System.Drawing.Bitmap invoice_add_32 {
            get {
                object obj = ResourceManager.GetObject("invoice_add_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
