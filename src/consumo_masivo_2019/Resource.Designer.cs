#pragma warning disable 1591

namespace consumo_masivo_2019 {
	
	
	public partial class Resource {
		
		public class Drawable {
			
			public const int abc_ab_share_pack_mtrl_alpha = 2131165190;
			
			public const int abc_action_bar_item_background_material = 2131165191;
			
			public const int abc_btn_borderless_material = 2131165192;
			
			public const int abc_btn_check_material = 2131165193;
			
			public const int abc_btn_check_material_anim = 2131165194;
			
			public const int abc_btn_check_to_on_mtrl_000 = 2131165195;
			
			public const int abc_btn_check_to_on_mtrl_015 = 2131165196;
			
			public const int abc_btn_colored_material = 2131165197;
			
			public const int abc_btn_default_mtrl_shape = 2131165198;
			
			public const int abc_btn_radio_material = 2131165199;
			
			public const int abc_btn_radio_material_anim = 2131165200;
			
			public const int abc_btn_radio_to_on_mtrl_000 = 2131165201;
			
			public const int abc_btn_radio_to_on_mtrl_015 = 2131165202;
			
			public const int abc_btn_switch_to_on_mtrl_00001 = 2131165203;
			
			public const int abc_btn_switch_to_on_mtrl_00012 = 2131165204;
			
			public const int abc_cab_background_internal_bg = 2131165205;
			
			public const int abc_cab_background_top_material = 2131165206;
			
			public const int abc_cab_background_top_mtrl_alpha = 2131165207;
			
			public const int abc_control_background_material = 2131165208;
			
			public const int abc_dialog_material_background = 2131165209;
			
			public const int abc_edit_text_material = 2131165210;
			
			public const int abc_ic_ab_back_material = 2131165211;
			
			public const int abc_ic_arrow_drop_right_black_24dp = 2131165212;
			
			public const int abc_ic_clear_material = 2131165213;
			
			public const int abc_ic_commit_search_api_mtrl_alpha = 2131165214;
			
			public const int abc_ic_go_search_api_material = 2131165215;
			
			public const int abc_ic_menu_copy_mtrl_am_alpha = 2131165216;
			
			public const int abc_ic_menu_cut_mtrl_alpha = 2131165217;
			
			public const int abc_ic_menu_overflow_material = 2131165218;
			
			public const int abc_ic_menu_paste_mtrl_am_alpha = 2131165219;
			
			public const int abc_ic_menu_selectall_mtrl_alpha = 2131165220;
			
			public const int abc_ic_menu_share_mtrl_alpha = 2131165221;
			
			public const int abc_ic_search_api_material = 2131165222;
			
			public const int abc_ic_voice_search_api_material = 2131165223;
			
			public const int abc_item_background_holo_dark = 2131165224;
			
			public const int abc_item_background_holo_light = 2131165225;
			
			public const int abc_list_divider_material = 2131165226;
			
			public const int abc_list_divider_mtrl_alpha = 2131165227;
			
			public const int abc_list_focused_holo = 2131165228;
			
			public const int abc_list_longpressed_holo = 2131165229;
			
			public const int abc_list_pressed_holo_dark = 2131165230;
			
			public const int abc_list_pressed_holo_light = 2131165231;
			
			public const int abc_list_selector_background_transition_holo_dark = 2131165232;
			
			public const int abc_list_selector_background_transition_holo_light = 2131165233;
			
			public const int abc_list_selector_disabled_holo_dark = 2131165234;
			
			public const int abc_list_selector_disabled_holo_light = 2131165235;
			
			public const int abc_list_selector_holo_dark = 2131165236;
			
			public const int abc_list_selector_holo_light = 2131165237;
			
			public const int abc_menu_hardkey_panel_mtrl_mult = 2131165238;
			
			public const int abc_popup_background_mtrl_mult = 2131165239;
			
			public const int abc_ratingbar_indicator_material = 2131165240;
			
			public const int abc_ratingbar_material = 2131165241;
			
			public const int abc_ratingbar_small_material = 2131165242;
			
			public const int abc_scrubber_control_off_mtrl_alpha = 2131165243;
			
			public const int abc_scrubber_control_to_pressed_mtrl_000 = 2131165244;
			
			public const int abc_scrubber_control_to_pressed_mtrl_005 = 2131165245;
			
			public const int abc_scrubber_primary_mtrl_alpha = 2131165246;
			
			public const int abc_scrubber_track_mtrl_alpha = 2131165247;
			
			public const int abc_seekbar_thumb_material = 2131165248;
			
			public const int abc_seekbar_tick_mark_material = 2131165249;
			
			public const int abc_seekbar_track_material = 2131165250;
			
			public const int abc_spinner_mtrl_am_alpha = 2131165251;
			
			public const int abc_spinner_textfield_background_material = 2131165252;
			
			public const int abc_star_black_48dp = 2131165253;
			
			public const int abc_star_half_black_48dp = 2131165254;
			
			public const int abc_switch_thumb_material = 2131165255;
			
			public const int abc_switch_track_mtrl_alpha = 2131165256;
			
			public const int abc_tab_indicator_material = 2131165257;
			
			public const int abc_tab_indicator_mtrl_alpha = 2131165258;
			
			public const int abc_textfield_activated_mtrl_alpha = 2131165263;
			
			public const int abc_textfield_default_mtrl_alpha = 2131165264;
			
			public const int abc_textfield_search_activated_mtrl_alpha = 2131165265;
			
			public const int abc_textfield_search_default_mtrl_alpha = 2131165266;
			
			public const int abc_textfield_search_material = 2131165267;
			
			public const int abc_text_cursor_material = 2131165259;
			
			public const int abc_text_select_handle_left_mtrl = 2131165260;
			
			public const int abc_text_select_handle_middle_mtrl = 2131165261;
			
			public const int abc_text_select_handle_right_mtrl = 2131165262;
			
			public const int abc_vector_test = 2131165268;
			
			public const int AGLUTINADOR_BLANCO = 2131165522;
			
			public const int AGLUTINADOR_BLANCO_ECUA = 2131165523;
			
			public const int AGLUTINADOR_BLANCO_PANAMA = 2131165524;
			
			public const int AGLUTINADOR_BLANCO_PERU = 2131165525;
			
			public const int android_40 = 2131165269;
			
			public const int argentina = 2131165270;
			
			public const int avd_hide_password = 2131165271;
			
			public const int avd_show_password = 2131165272;
			
			public const int barcode = 2131165273;
			
			public const int BT1_rect_cambio_codigo = 2131165274;
			
			public const int BT1_rect_faltante = 2131165275;
			
			public const int BT1_rect_finalizar = 2131165276;
			
			public const int BT1_rect_guardar = 2131165277;
			
			public const int BT1_rect_no_exist = 2131165278;
			
			public const int btnCruceAutomatico_disable = 2131165526;
			
			public const int btnlistado_disable = 2131165527;
			
			public const int btnreleva1_disable = 2131165528;
			
			public const int btnreleva2_disable = 2131165529;
			
			public const int btnreleva2_enable = 2131165530;
			
			public const int btn_checkbox_checked_mtrl = 2131165427;
			
			public const int btn_checkbox_checked_to_unchecked_mtrl_animation = 2131165428;
			
			public const int btn_checkbox_unchecked_mtrl = 2131165429;
			
			public const int btn_checkbox_unchecked_to_checked_mtrl_animation = 2131165430;
			
			public const int btn_informe_relevamiento_disable = 2131165531;
			
			public const int btn_radio_off_mtrl = 2131165431;
			
			public const int btn_radio_off_to_on_mtrl_animation = 2131165432;
			
			public const int btn_radio_on_mtrl = 2131165433;
			
			public const int btn_radio_on_to_off_mtrl_animation = 2131165434;
			
			public const int bt_alta = 2131165279;
			
			public const int BT_asignar_mot_gris = 2131165280;
			
			public const int bt_avanzar = 2131165281;
			
			public const int bt_baja = 2131165282;
			
			public const int BT_bajar2relevamiento = 2131165283;
			
			public const int BT_bajar2relevamiento_gris = 2131165284;
			
			public const int BT_bitacora = 2131165285;
			
			public const int BT_bitacora_gris = 2131165286;
			
			public const int BT_bitacora_verde = 2131165287;
			
			public const int bt_buscar = 2131165288;
			
			public const int bt_CAMARA = 2131165289;
			
			public const int BT_camara_close = 2131165290;
			
			public const int BT_camara_fotografica = 2131165291;
			
			public const int BT_camara_open = 2131165292;
			
			public const int BT_Cambio_Codigo = 2131165293;
			
			public const int bt_cancelar = 2131165294;
			
			public const int bt_cancelar1 = 2131165295;
			
			public const int bt_CANTIDAD = 2131165296;
			
			public const int BT_circulo_mas = 2131165297;
			
			public const int bt_confirmar_categoria = 2131165298;
			
			public const int bt_confirmar_encuesta = 2131165299;
			
			public const int bt_continuar = 2131165300;
			
			public const int BT_control = 2131165301;
			
			public const int bt_controlmerc1 = 2131165305;
			
			public const int bt_controlmerc_gris = 2131165306;
			
			public const int BT_controlycierre = 2131165307;
			
			public const int BT_controlycierre_gris = 2131165308;
			
			public const int BT_controlycierre_verde = 2131165309;
			
			public const int BT_control_gris = 2131165302;
			
			public const int bt_control_mercaderia1 = 2131165303;
			
			public const int bt_control_mercaderia1_gris = 2131165304;
			
			public const int BT_editar = 2131165310;
			
			public const int BT_editar_20 = 2131165311;
			
			public const int BT_editar_24 = 2131165312;
			
			public const int BT_eliminar = 2131165313;
			
			public const int BT_eliminar_imagenes = 2131165314;
			
			public const int BT_encuesta = 2131165315;
			
			public const int BT_encuesta_gris = 2131165316;
			
			public const int BT_encuesta_verde = 2131165317;
			
			public const int BT_enviar_informe = 2131165318;
			
			public const int BT_enviar_primer_relev = 2131165319;
			
			public const int BT_enviar_primer_relev_gris = 2131165320;
			
			public const int bt_enviar_rendicion = 2131165321;
			
			public const int bt_exportar = 2131165322;
			
			public const int bt_exportar1 = 2131165323;
			
			public const int bt_exportarags1 = 2131165324;
			
			public const int BT_Faltante = 2131165325;
			
			public const int BT_filtrar_sectores = 2131165326;
			
			public const int bt_filtros_cambio_codigo = 2131165327;
			
			public const int bt_filtros_faltantes = 2131165328;
			
			public const int bt_filtros_frente_cat = 2131165329;
			
			public const int bt_filtros_leido = 2131165330;
			
			public const int bt_filtros_no_encontrados = 2131165331;
			
			public const int bt_filtros_precio_frente_cal = 2131165332;
			
			public const int BT_filtros_verde = 2131165333;
			
			public const int BT_finalizar_bitacora = 2131165334;
			
			public const int bt_FINALIZAR_CARGA = 2131165335;
			
			public const int bt_finalizar_categoria = 2131165336;
			
			public const int BT_finalizar_encuesta = 2131165337;
			
			public const int bt_FINALIZAR_MAESTRO = 2131165338;
			
			public const int bt_zalvitia = 2131165339;
			
			public const int bt_foto = 2131165340;
			
			public const int BT_frentes_categoria = 2131165341;
			
			public const int BT_frentes_categoria_gris = 2131165342;
			
			public const int BT_frentes_categoria_verde = 2131165343;
			
			public const int bt_google = 2131165344;
			
			public const int bt_grabarbitacora = 2131165345;
			
			public const int bt_grabarobservacion = 2131165346;
			
			public const int BT_guardar = 2131165347;
			
			public const int bt_guardar1 = 2131165348;
			
			public const int bt_guardar_continuar = 2131165349;
			
			public const int bt_guardar_h = 2131165350;
			
			public const int bt_guardar_importe = 2131165351;
			
			public const int bt_guardar_motivo = 2131165352;
			
			public const int bt_guardar_observ = 2131165353;
			
			public const int BT_imagen = 2131165354;
			
			public const int bt_importar = 2131165355;
			
			public const int bt_importartablas1 = 2131165358;
			
			public const int BT_importar_GS1 = 2131165356;
			
			public const int BT_importar_tablas = 2131165357;
			
			public const int bt_ingresarcantidad = 2131165360;
			
			public const int bt_INGRESAR_CANTIDAD = 2131165359;
			
			public const int bt_inicializar = 2131165361;
			
			public const int BT_inicializar_tablas = 2131165362;
			
			public const int bt_iniciarsesion1 = 2131165364;
			
			public const int BT_iniciar_sesion = 2131165363;
			
			public const int bt_listado_cambios_gtin = 2131165365;
			
			public const int bt_listado_cambios_gtin_gris = 2131165366;
			
			public const int bt_listado_cambios_gtin_verde = 2131165367;
			
			public const int BT_listado_cant = 2131165368;
			
			public const int BT_listado_cant_gris = 2131165369;
			
			public const int BT_listado_cant_verde = 2131165370;
			
			public const int BT_listado_frente = 2131165371;
			
			public const int BT_listado_frente_gris = 2131165372;
			
			public const int BT_listado_frente_verde = 2131165373;
			
			public const int BT_listado_precio = 2131165374;
			
			public const int BT_listado_precio_gris = 2131165375;
			
			public const int BT_listado_precio_verde = 2131165376;
			
			public const int BT_listado_surtido = 2131165377;
			
			public const int BT_listado_surtido_gris = 2131165378;
			
			public const int bt_login = 2131165379;
			
			public const int bt_login_grande = 2131165380;
			
			public const int bt_logo = 2131165381;
			
			public const int BT_mas_chico = 2131165382;
			
			public const int BT_mostrar_filtros = 2131165383;
			
			public const int bt_motivos_auto = 2131165384;
			
			public const int BT_no_encontrado = 2131165385;
			
			public const int BT_no_encontrado_gris = 2131165386;
			
			public const int BT_no_encontrado_verde = 2131165387;
			
			public const int BT_No_encuentro = 2131165388;
			
			public const int bt_NO_EXISTENTE = 2131165389;
			
			public const int bt_OBSERVACION = 2131165390;
			
			public const int BT_observaciongral_gris = 2131165393;
			
			public const int BT_observacion_gral = 2131165391;
			
			public const int BT_observacion_gral_gris = 2131165392;
			
			public const int bt_ok = 2131165394;
			
			public const int bt_osa = 2131165395;
			
			public const int bt_osa_retail = 2131165396;
			
			public const int bt_PRECIO = 2131165397;
			
			public const int BT_primer_relevamiento = 2131165398;
			
			public const int BT_primer_relevamiento_gris = 2131165399;
			
			public const int BT_primer_relevamiento_verde = 2131165400;
			
			public const int BT_rect_cambio_codigo = 2131165401;
			
			public const int BT_rect_faltante = 2131165402;
			
			public const int BT_rect_finalizar = 2131165403;
			
			public const int BT_rect_guardar = 2131165404;
			
			public const int BT_rect_no_exist = 2131165405;
			
			public const int BT_relevamiento_gris = 2131165406;
			
			public const int BT_relevamiento_naranja = 2131165407;
			
			public const int bt_reloj_azul = 2131165408;
			
			public const int bt_rendicion_naranja = 2131165409;
			
			public const int bt_resumen_informativo = 2131165410;
			
			public const int bt_salir = 2131165411;
			
			public const int bt_scan = 2131165412;
			
			public const int bt_scanear = 2131165413;
			
			public const int bt_segundo_relevamiento = 2131165414;
			
			public const int bt_segundo_relevamiento_gris = 2131165415;
			
			public const int bt_segundo_relevamiento_verde = 2131165416;
			
			public const int bt_sesion_zalvitia = 2131165417;
			
			public const int bt_sesion_osa = 2131165418;
			
			public const int bt_sesion_osaretai = 2131165419;
			
			public const int BT_tiempo = 2131165420;
			
			public const int bt_tiempo1 = 2131165421;
			
			public const int bt_tiempo1_gris = 2131165422;
			
			public const int BT_tiempo_gris = 2131165423;
			
			public const int bt_tl = 2131165424;
			
			public const int bt_tl_gris = 2131165425;
			
			public const int bt_volver = 2131165426;
			
			public const int camara25 = 2131165532;
			
			public const int camara3 = 2131165533;
			
			public const int camara_fondo_gris = 2131165435;
			
			public const int camara_no = 2131165436;
			
			public const int catorce = 2131165437;
			
			public const int checklist_disable = 2131165534;
			
			public const int cinco = 2131165438;
			
			public const int circulo_control = 2131165439;
			
			public const int circulo_tiempo = 2131165440;
			
			public const int control_cierre_disable = 2131165535;
			
			public const int cuarenta = 2131165441;
			
			public const int cuatro = 2131165442;
			
			public const int design_bottom_navigation_item_background = 2131165443;
			
			public const int design_fab_background = 2131165444;
			
			public const int design_ic_visibility = 2131165445;
			
			public const int design_ic_visibility_off = 2131165446;
			
			public const int design_password_eye = 2131165447;
			
			public const int design_snackbar_background = 2131165448;
			
			public const int diecinueve = 2131165449;
			
			public const int dieciocho = 2131165450;
			
			public const int dieciseis = 2131165451;
			
			public const int diecisiete = 2131165452;
			
			public const int diez = 2131165453;
			
			public const int doce = 2131165454;
			
			public const int dos = 2131165455;
			
			public const int ecuador = 2131165456;
			
			public const int finalizado = 2131165457;
			
			public const int flecha_der = 2131165458;
			
			public const int flecha_der_40 = 2131165459;
			
			public const int flecha_Izq = 2131165460;
			
			public const int flecha_Izq_40 = 2131165461;
			
			public const int FotoPorDefecto = 2131165536;
			
			public const int frente_categoria_disable = 2131165537;
			
			public const int IconoGuardarImagen = 2131165538;
			
			public const int ic_mtrl_chip_checked_black = 2131165462;
			
			public const int ic_mtrl_chip_checked_circle = 2131165463;
			
			public const int ic_mtrl_chip_close_circle = 2131165464;
			
			public const int imgcamara = 2131165465;
			
			public const int logogs1 = 2131165467;
			
			public const int logo_gs1 = 2131165466;
			
			public const int menu_desactivo_azul_50 = 2131165539;
			
			public const int menu_lineas = 2131165468;
			
			public const int menu_lineas_gris = 2131165469;
			
			public const int mtrl_snackbar_background = 2131165470;
			
			public const int mtrl_tabs_default_indicator = 2131165471;
			
			public const int navigation_empty_icon = 2131165472;
			
			public const int notification_action_background = 2131165473;
			
			public const int notification_bg = 2131165474;
			
			public const int notification_bg_low = 2131165475;
			
			public const int notification_bg_low_normal = 2131165476;
			
			public const int notification_bg_low_pressed = 2131165477;
			
			public const int notification_bg_normal = 2131165478;
			
			public const int notification_bg_normal_pressed = 2131165479;
			
			public const int notification_icon_background = 2131165480;
			
			public const int notification_template_icon_bg = 2131165481;
			
			public const int notification_template_icon_low_bg = 2131165482;
			
			public const int notification_tile_bg = 2131165483;
			
			public const int notify_panel_notification_icon_bg = 2131165484;
			
			public const int nueve = 2131165485;
			
			public const int observacion_gral_disable = 2131165540;
			
			public const int ocho = 2131165486;
			
			public const int once = 2131165487;
			
			public const int osa = 2131165541;
			
			public const int osaretail = 2131165542;
			
			public const int panama = 2131165488;
			
			public const int pendiente = 2131165489;
			
			public const int peru = 2131165490;
			
			public const int progreso = 2131165491;
			
			public const int quince = 2131165492;
			
			public const int seis = 2131165493;
			
			public const int siete = 2131165494;
			
			public const int tooltip_frame_dark = 2131165495;
			
			public const int tooltip_frame_light = 2131165496;
			
			public const int trece = 2131165497;
			
			public const int treinta = 2131165498;
			
			public const int treintaycinco = 2131165499;
			
			public const int treintaycuatro = 2131165500;
			
			public const int treintaydos = 2131165501;
			
			public const int treintaynueve = 2131165502;
			
			public const int treintayocho = 2131165503;
			
			public const int treintayseis = 2131165504;
			
			public const int treintaysiete = 2131165505;
			
			public const int treintaytres = 2131165506;
			
			public const int treintayuno = 2131165507;
			
			public const int tres = 2131165508;
			
			public const int uno = 2131165509;
			
			public const int veinte = 2131165510;
			
			public const int veinticinco = 2131165511;
			
			public const int veinticuatro = 2131165512;
			
			public const int veintidos = 2131165513;
			
			public const int veintinueve = 2131165514;
			
			public const int veintiocho = 2131165515;
			
			public const int veintiseis = 2131165516;
			
			public const int veintisiete = 2131165517;
			
			public const int veintitres = 2131165518;
			
			public const int veintiuno = 2131165519;
			
			public const int verde_ok = 2131165520;
			
			public const int x = 2131165521;
			
			public const int zalvitia = 2131165543;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			public const int action_logo = 2131361792;
			
			public const int action_mypais = 2131361793;
			
			public const int alertPopUpMuestra = 2131361794;
			
			public const int aletPopUpFinalizadoTexto = 2131361795;
			
			public const int banderaImg = 2131361796;
			
			public const int btnCamara = 2131361797;
			
			public const int btnCambioCodigo = 2131361798;
			
			public const int btnCancel = 2131361799;
			
			public const int btncancelar = 2131361800;
			
			public const int btnControl_cierre = 2131361801;
			
			public const int btnCruceAutomatico = 2131361802;
			
			public const int btnEncuesta = 2131361803;
			
			public const int btnFaltante = 2131361804;
			
			public const int btnFrente_Categoria = 2131361805;
			
			public const int btngoogle = 2131361806;
			
			public const int btnguardar = 2131361807;
			
			public const int btnGuardarObservacionGral = 2131361808;
			
			public const int btnGuardarRendicion = 2131361809;
			
			public const int btnHaciaAdelante = 2131361810;
			
			public const int btnHaciaAtras = 2131361811;
			
			public const int btnImei = 2131361812;
			
			public const int btnInformeRelevamiento = 2131361813;
			
			public const int btnInicializarTablas = 2131361814;
			
			public const int btnListado = 2131361815;
			
			public const int btnlogin = 2131361816;
			
			public const int btnNoEncontrado = 2131361817;
			
			public const int btnObservacion_gral = 2131361818;
			
			public const int btnOk = 2131361819;
			
			public const int btnOsa = 2131361820;
			
			public const int btnOSAretail = 2131361821;
			
			public const int btnReleva = 2131361822;
			
			public const int btnReleva2 = 2131361823;
			
			public const int btnSalir = 2131361824;
			
			public const int btnScanner = 2131361825;
			
			public const int btnSectores = 2131361826;
			
			public const int btnZalvitia = 2131361827;
			
			public const int btn_mnu_opciones_rendiciongastos = 2131361828;
			
			public const int chkObservacionGeneral = 2131361829;
			
			public const int Cronogramas_Listado = 2131361830;
			
			public const int editimporte = 2131361831;
			
			public const int famuestra = 2131361832;
			
			public const int group1 = 2131361833;
			
			public const int iBtn_back = 2131361834;
			
			public const int iBtn_cambioproducto = 2131361835;
			
			public const int iBtn_faltante = 2131361836;
			
			public const int iBtn_forward = 2131361837;
			
			public const int iBtn_googlesearch = 2131361838;
			
			public const int iBtn_noencontrado = 2131361839;
			
			public const int iBtn_Opciones = 2131361840;
			
			public const int idAgregarObservacion = 2131361841;
			
			public const int idAgregarTicket = 2131361842;
			
			public const int idEliminarListado = 2131361843;
			
			public const int idEliminarTickets = 2131361844;
			
			public const int idFiltrarProveedores = 2131361845;
			
			public const int idFiltrarSectores = 2131361846;
			
			public const int idFinalizarMaestro = 2131361847;
			
			public const int idImportarSoloStockEn0 = 2131361848;
			
			public const int idImportarStockSinCodigo = 2131361849;
			
			public const int idmenubandera = 2131361850;
			
			public const int idModificarCodigo = 2131361851;
			
			public const int idModificarEspacios = 2131361852;
			
			public const int idModificarFacing = 2131361853;
			
			public const int idModificarNoEncontrado = 2131361854;
			
			public const int idModificarPrecio = 2131361855;
			
			public const int idMostrarSoloStockEn0 = 2131361856;
			
			public const int idProductoIlegible = 2131361857;
			
			public const int idQuitarFaltante = 2131361858;
			
			public const int idRetirarFiltroProveedores = 2131361859;
			
			public const int idRetirarFiltroSectores = 2131361860;
			
			public const int idSacarFotos = 2131361861;
			
			public const int idStockSinCodigo = 2131361862;
			
			public const int imageButton1 = 2131361863;
			
			public const int imageView1 = 2131361864;
			
			public const int imgbtnguardar = 2131361865;
			
			public const int imgbtnMenu = 2131361866;
			
			public const int imgbtnRendicion = 2131361867;
			
			public const int imgCapturaActivity = 2131361868;
			
			public const int imgFlag = 2131361869;
			
			public const int imgVerison = 2131361870;
			
			public const int layoutCamara = 2131361871;
			
			public const int lblDescCadenaLocal = 2131361872;
			
			public const int lblEstado = 2131361873;
			
			public const int lblestado2 = 2131361874;
			
			public const int lblFechaReleva = 2131361875;
			
			public const int lblimporte = 2131361876;
			
			public const int lblMaestro = 2131361877;
			
			public const int lblnombrefile = 2131361878;
			
			public const int lblobservacion = 2131361879;
			
			public const int logo = 2131361880;
			
			public const int lstdetrecorridos = 2131361881;
			
			public const int mensajeEspere = 2131361882;
			
			public const int menu_categorias = 2131361883;
			
			public const int menu_eliminar_imagenes = 2131361884;
			
			public const int menu_encuestas = 2131361885;
			
			public const int menu_opcion_releva1 = 2131361886;
			
			public const int menu_opcion_releva2 = 2131361887;
			
			public const int menu_reenviar_gs1 = 2131361888;
			
			public const int observacionesGenerales = 2131361889;
			
			public const int observacionGralCodempre = 2131361890;
			
			public const int pais = 2131361891;
			
			public const int radiogroup = 2131361892;
			
			public const int radiogroupSectores = 2131361893;
			
			public const int rdbOSA = 2131361894;
			
			public const int rgPersonas = 2131361895;
			
			public const int rgResultadoRALLEVAN = 2131361896;
			
			public const int scrollObservaciones = 2131361897;
			
			public const int scroll_observacion = 2131361898;
			
			public const int space2 = 2131361899;
			
			public const int space3 = 2131361900;
			
			public const int space4 = 2131361901;
			
			public const int space5 = 2131361902;
			
			public const int space6 = 2131361903;
			
			public const int space7 = 2131361904;
			
			public const int spaceCruceAutomatico = 2131361905;
			
			public const int spaceReleva = 2131361906;
			
			public const int spaceReleva2 = 2131361907;
			
			public const int spbtncambiocodigo = 2131361908;
			
			public const int spbtnfaltante = 2131361909;
			
			public const int spbtnnoencontrado = 2131361910;
			
			public const int SpCantidadCuasifaltante = 2131361911;
			
			public const int SpCantidadLote = 2131361912;
			
			public const int SpCantidadVencimiento = 2131361913;
			
			public const int spCuasifaltante = 2131361914;
			
			public const int SpFrente = 2131361915;
			
			public const int spFrente = 2131361916;
			
			public const int spinMotivos = 2131361917;
			
			public const int spinnerCadena = 2131361918;
			
			public const int spinnerFaltante = 2131361919;
			
			public const int spinner_filtrosectores = 2131361920;
			
			public const int spllbtnfaltante = 2131361921;
			
			public const int spllbttnCambioCodigo = 2131361922;
			
			public const int spLote = 2131361923;
			
			public const int spLstLocales2 = 2131361924;
			
			public const int spnEquipos = 2131361925;
			
			public const int SpPrecio = 2131361926;
			
			public const int spPrecio = 2131361927;
			
			public const int spVencimiento = 2131361928;
			
			public const int textmotivoAnterior = 2131361929;
			
			public const int textViewMensajeDivision = 2131361930;
			
			public const int textViewOrden = 2131361931;
			
			public const int titulomotivos = 2131361932;
			
			public const int ttxtasegurar = 2131361933;
			
			public const int ttxtseguroguardar = 2131361934;
			
			public const int tvMensaje = 2131361935;
			
			public const int tvnombreArchivo = 2131361936;
			
			public const int txtAnterior = 2131361937;
			
			public const int txtCadena = 2131361938;
			
			public const int txtcadena = 2131361939;
			
			public const int txtcambiarfecha = 2131361940;
			
			public const int txtCambioCodigo = 2131361941;
			
			public const int txtCantidad = 2131361942;
			
			public const int txtcantidad = 2131361943;
			
			public const int txtcantidadCuasi = 2131361944;
			
			public const int txtCantidadCuasifaltante = 2131361945;
			
			public const int txtCantidadFrente = 2131361946;
			
			public const int txtcantidadFrente = 2131361947;
			
			public const int txtCantidadLote = 2131361948;
			
			public const int txtcantidadLote = 2131361949;
			
			public const int txtCantidadPrecio = 2131361950;
			
			public const int txtcantidadPrecio = 2131361951;
			
			public const int txtCantidadVencimiento = 2131361952;
			
			public const int txtcantidadVencimiento = 2131361953;
			
			public const int txtContadorHasta = 2131361954;
			
			public const int txtcontadorhasta = 2131361955;
			
			public const int txtDescripcion = 2131361956;
			
			public const int txtdescripciongtin = 2131361957;
			
			public const int txtDetRecorrido = 2131361958;
			
			public const int txtEstadoProducto = 2131361959;
			
			public const int txtEtiqueta_msj = 2131361960;
			
			public const int txtgtin = 2131361961;
			
			public const int txtGtinActualMotivos = 2131361962;
			
			public const int txtGtinMovCan = 2131361963;
			
			public const int txtGtinNuevo = 2131361964;
			
			public const int txtimporte = 2131361965;
			
			public const int txtimportevarios = 2131361966;
			
			public const int txtkmrecorrido = 2131361967;
			
			public const int txtleido = 2131361968;
			
			public const int txtMotivo = 2131361969;
			
			public const int txtMotivoIngresado = 2131361970;
			
			public const int txtMuestra = 2131361971;
			
			public const int txtMuestra2 = 2131361972;
			
			public const int txtobs = 2131361973;
			
			public const int txtorden = 2131361974;
			
			public const int txtpass = 2131361975;
			
			public const int txtProducto = 2131361976;
			
			public const int txtproducto = 2131361977;
			
			public const int txtusuario = 2131361978;
			
			public const int txtValidarMails = 2131361979;
			
			public const int txtVersion = 2131361980;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
			
			public const int btnCerrarInforme = 2131362816;
			
			public const int btnFinalizarEncuesta = 2131362817;
			
			public const int edtComentarioVisita = 2131362818;
			
			public const int idComentarioVisita = 2131362819;
			
			public const int spOpcionesEncuesta = 2131362820;
			
			public const int spProveedorInforme = 2131362821;
			
			public const int txtComentarioVisita = 2131362822;
			
			public const int txtFaltantesInforme = 2131362823;
			
			public const int txtLeidosInforme = 2131362824;
			
			public const int txtMedicionesInforme = 2131362825;
			
			public const int txtMuestraInforme = 2131362826;
			
			public const int txtNroEncuesta = 2131362827;
			
			public const int txtPorcentajeInforme = 2131362828;
			
			public const int txtCat1 = 2131363072;
			
			public const int txtCat2 = 2131363073;
			
			public const int txtSumaDeFrente = 2131363074;
			
			public const int btnBuscarListado = 2131363328;
			
			public const int btnFiltroCambioCodigo = 2131363329;
			
			public const int btnFiltroFaltantes = 2131363330;
			
			public const int btnFiltroLeidos = 2131363331;
			
			public const int btnFiltroNoEncontrados = 2131363332;
			
			public const int btnFiltroParametros = 2131363333;
			
			public const int btnOpcionesListado = 2131363334;
			
			public const int chkMultiMotivo = 2131363335;
			
			public const int txtBusquedaListado = 2131363336;
		}
		
		public partial class Layout {
			
			public const int activity_filtrodialogconspinner = 2131492864;
			
			public const int activity_main = 2131492865;
			
			public const int activity_menu_ppalfmgosa = 2131492866;
			
			public const int activity_motivos = 2131492867;
			
			public const int activity_popupmovimientocantidad = 2131492868;
			
			public const int activity_popupmovimientocantidadfrente = 2131492869;
			
			public const int activity_popupmovimientocantidadprecio = 2131492870;
			
			public const int activity_popupmovimientocantidadvprecioprecio = 2131492871;
			
			public const int activity_popupmovimientosectores = 2131492872;
			
			public const int Activity_Relevamiento1_TC25 = 2131492873;
			
			public const int AlertDialogPersonalizado_Finalizado = 2131492874;
			
			public const int CapturaFoto = 2131492875;
			
			public const int ComplementAlertResponsable = 2131492876;
			
			public const int ComplementAlertResponsableMails = 2131492877;
			
			public const int ComposCheck_Cronograma_Listado = 2131492878;
			
			public const int DetCronograma = 2131492879;
			
			public const int dialog_DescargaSurtido = 2131492880;
			
			public const int Dialog_LimpiarTablas = 2131492881;
			
			public const int dialog_Msgesperar = 2131492882;
			
			public const int dialog_RelevamientosAutoDiividir = 2131492883;
			
			public const int Dialog_Verison = 2131492884;
			
			public const int layout_demo_observacion = 2131492885;
			
			public const int layout_dialogo_salida_recorridos = 2131492886;
			
			public const int layout_dialogo_salir_recorrido = 2131492887;
			
			public const int layout_rendiciongastos = 2131492888;
			
			public const int ListaDetalleRecorridos = 2131492889;
			
			public const int LoginLayout = 2131492890;
			
			public const int ObservacionesGenerales = 2131492891;
			
			public const int Observaciones_General_TC25 = 2131492892;
			
			public const int popupCuasifaltante = 2131492893;
			
			public const int popupFaltante = 2131492894;
			
			public const int popupFrente = 2131492895;
			
			public const int popupPrecio = 2131492896;
			
			public const int popupsectores = 2131492897;
			
			public const int popupseleccion = 2131492898;
			
			public const int relevamiento1activity = 2131492899;
			
			public const int spinnercadena = 2131492900;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
			
			public const int activity_encuesta = 2131493120;
			
			public const int activity_encuesta_tc25 = 2131493121;
			
			public const int activity_informe_relevamiento = 2131493122;
			
			public const int activity_informe_relevamiento_tc25 = 2131493123;
			
			public const int dialog_comentario_visita = 2131493124;
			
			public const int RelevaCategoria = 2131493376;
			
			public const int RelevaCategoria_TC25 = 2131493377;
			
			public const int ListadoSurtido = 2131493632;
			
			public const int ListadoSurtido_TC25 = 2131493633;
			
			public const int popupCambioCodigoListado = 2131493634;
		}
		
		public partial class Menu {
			
			public const int activity_actions = 2131623936;
			
			public const int activity_main_actions = 2131623937;
			
			public const int mainmenu = 2131623938;
			
			public const int menuCapturarIForm = 2131623939;
			
			public const int menuPais = 2131623940;
			
			public const int menuPopUpMultiLectura = 2131623941;
			
			public const int menu_bandera = 2131623942;
			
			public const int Menu_Ppal = 2131623943;
			
			public const int menu_rendiciongastos = 2131623944;
			
			public const int menu_sectores = 2131623945;
			
			public const int OpcionesMenu = 2131623946;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
			
			public const int menu_informe_relevamiento = 2131624192;
			
			public const int menuListadoSurtido = 2131624448;
		}
	}
}
#pragma warning restore 1591
